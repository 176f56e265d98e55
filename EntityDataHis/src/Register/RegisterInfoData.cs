/*
 * Defines a typed DataSet with one table, T_REGISTER_INFO, with one column per constant below,
 * each created with a fixed type. Identifiers, marks and patient details are strings; fees, defray
 * amounts, AGE and OVERTYPETIMES are Decimal; the dates are DateTime; DIAGNOSESTATE and
 * BALANCESTATE are int. The public constructor runs BuildDataTables, which adds the columns, keys
 * the table on REGISTERID together with CANCELMARK and then attaches the table to the DataSet. The
 * private serialization constructor restores tables from serialized data and does not run
 * BuildDataTables.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Register
{
    /// <summary>
    /// Serializable, together with the private (SerializationInfo, StreamingContext) constructor,
    /// lets the DataSet base class serialize and restore the table contents.
    /// </summary>
    [Serializable, System.ComponentModel.DesignerCategory("Code")]
    public class RegisterInfoData : DataSet
    {
        /// <summary>
        /// Each constant is both the name passed to Columns.Add and the key callers index rows
        /// with, so editing a value renames the column itself.
        /// </summary>
        public const string T_REGISTER_INFO_REGISTERID = "REGISTERID";

        public const string T_REGISTER_INFO_DIAGNOSEID = "DIAGNOSEID";

        public const string T_REGISTER_INFO_BESPEAKID = "BESPEAKID";

        public const string T_REGISTER_INFO_REGISTERCLASS = "REGISTERCLASS";

        public const string T_REGISTER_INFO_REGISTERFEE = "REGISTERFEE";

        public const string T_REGISTER_INFO_EXAMINEMONEY = "EXAMINEMONEY";

        public const string T_REGISTER_INFO_CASECOST = "CASECOST";

        public const string T_REGISTER_INFO_OPERATEDATE = "OPERATEDATE";

        public const string T_REGISTER_INFO_BALANCEMARK = "BALANCEMARK";

        public const string T_REGISTER_INFO_OVERTYPETIMES = "OVERTYPETIMES";

        public const string T_REGISTER_INFO_INVOICEID = "INVOICEID";

        public const string T_REGISTER_INFO_CHARGEMARK = "CHARGEMARK";

        /// <summary>
        /// CANCELMARK is a string key column. It cannot be DBNull once the key is set, and the same
        /// REGISTERID may appear once for each distinct CANCELMARK value.
        /// </summary>
        public const string T_REGISTER_INFO_CANCELMARK = "CANCELMARK";

        public const string T_REGISTER_INFO_CASHDEFRAY = "CASHDEFRAY";

        public const string T_REGISTER_INFO_ACCOUNTDEFRAY = "ACCOUNTDEFRAY";

        public const string T_REGISTER_INFO_DISCOUNTDEFRAY = "DISCOUNTDEFRAY";

        public const string T_REGISTER_INFO_OFFICE = "OFFICE";

        public const string T_REGISTER_INFO_REGISTEROFFICEID = "REGISTEROFFICEID";

        public const string T_REGISTER_INFO_USERNAME = "USERNAME";

        public const string T_REGISTER_INFO_DOCTORID = "DOCTORID";

        public const string T_REGISTER_INFO_PATIENTNAME = "PATIENTNAME";

        public const string T_REGISTER_INFO_SEX = "SEX";

        public const string T_REGISTER_INFO_BIRTHDAY = "BIRTHDAY";

        /// <summary>
        /// AGE is stored as Decimal, separately from the string AGEUNIT, so
        /// row[T_REGISTER_INFO_AGE] yields a boxed decimal that must be unboxed as decimal, not
        /// int.
        /// </summary>
        public const string T_REGISTER_INFO_AGE = "AGE";

        public const string T_REGISTER_INFO_AGEUNIT = "AGEUNIT";

        public const string T_REGISTER_INFO_CARDID = "CARDID";

        public const string T_REGISTER_INFO_CASENUMBER = "CASENUMBER";

        public const string T_REGISTER_INFO_MEDICARESAFETYID = "MEDICARESAFETYID";

        public const string T_REGISTER_INFO_SICKTYPE = "SICKTYPE";

        public const string T_REGISTER_INFO_MEDICARETYPE = "MEDICARETYPE";

        public const string T_REGISTER_INFO_ADDRESS = "ADDRESS";

        public const string T_REGISTER_INFO_TELEPHONE = "TELEPHONE";

        public const string T_REGISTER_INFO_MOBILE = "MOBILE";

        public const string T_REGISTER_INFO_NAME = "NAME";

        public const string T_REGISTER_INFO_OPERATORID = "OPERATORID";

        public const string T_REGISTER_INFO_OFFICEADDRESS = "OFFICEADDRESS";

        public const string T_REGISTER_INFO_DIAGNOSESTATE = "DIAGNOSESTATE";

        public const string T_REGISTER_INFO_SICKNESS1 = "SICKNESS1";

        public const string T_REGISTER_INFO_SICKNESS2 = "SICKNESS2";

        public const string T_REGISTER_INFO_SICKNESS3 = "SICKNESS3";

        public const string T_REGISTER_INFO_CHECKFEE = "CHECKFEE";

        public const string T_REGISTER_INFO_WORKTYPE = "WORKTYPE";

        public const string T_REGISTER_INFO_QUEUEID = "QUEUEID";

        public const string T_REGISTER_INFO_BESPEAKDATE = "BESPEAKDATE";

        public const string T_REGISTER_INFO_BESPEAKMONEY = "BESPEAKMONEY";

        public const string T_REGISTER_INFO_BALANCESTATE = "BALANCESTATE";

        public const string T_REGISTER_INFO_BALANCEDATE = "BALANCEDATE";

        public const string T_REGISTER_INFO_BALANCEOPERATOR = "BALANCEOPERATOR";

        public const string T_REGISTER_INFO_INVOICEDATE = "INVOICEDATE";

        public const string T_REGISTER_INFO_INVOICEOPERATOR = "INVOICEOPERATOR";

        public const string T_REGISTER_INFO_EXECDATE = "EXECDATE";

        /// <summary>
        /// These are working fields used only inside BuildDataTables. table is the table under
        /// construction, col is reused for each key column lookup, and list gathers the key columns
        /// in order.
        /// </summary>
        private DataTable table;

        private DataColumn col;

        private System.Collections.ArrayList list;

        /// <summary>
        /// Restores the tables from serialized data through the base DataSet constructor. The three
        /// private fields are left null because BuildDataTables is not run here.
        /// </summary>
        private RegisterInfoData(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public RegisterInfoData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        /// All columns must exist before the key is set, because PrimaryKey accepts only columns
        /// already in this table. The table joins the DataSet last, once its schema is complete.
        /// </summary>
        private void BuildDataTables()
        {
            this.table = new DataTable("T_REGISTER_INFO");
            this.table.Columns.Add(T_REGISTER_INFO_REGISTERID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_DIAGNOSEID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_BESPEAKID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_REGISTERCLASS, typeof(string));
            // REGISTERFEE, EXAMINEMONEY and CASECOST are Decimal, so base-10 amounts such as 12.50
            // are stored exactly rather than as binary floating point.
            this.table.Columns.Add(T_REGISTER_INFO_REGISTERFEE, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_EXAMINEMONEY, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_CASECOST, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_OPERATEDATE, typeof(DateTime));
            this.table.Columns.Add(T_REGISTER_INFO_BALANCEMARK, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_OVERTYPETIMES, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_INVOICEID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_CHARGEMARK, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_CANCELMARK, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_CASHDEFRAY, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_ACCOUNTDEFRAY, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_DISCOUNTDEFRAY, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_OFFICE, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_REGISTEROFFICEID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_USERNAME, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_DOCTORID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_PATIENTNAME, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_SEX, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_BIRTHDAY, typeof(DateTime));
            this.table.Columns.Add(T_REGISTER_INFO_AGE, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_CARDID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_CASENUMBER, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_MEDICARESAFETYID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_SICKTYPE, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_MEDICARETYPE, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_ADDRESS, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_TELEPHONE, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_MOBILE, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_NAME, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_OPERATORID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_OFFICEADDRESS, typeof(string));
            // DIAGNOSESTATE and BALANCESTATE are int, unlike string marks such as CHARGEMARK and
            // CANCELMARK, so values read from them are boxed ints.
            this.table.Columns.Add(T_REGISTER_INFO_DIAGNOSESTATE, typeof(int));
            this.table.Columns.Add(T_REGISTER_INFO_CHECKFEE, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_WORKTYPE, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_QUEUEID, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_BESPEAKDATE, typeof(DateTime));
            this.table.Columns.Add(T_REGISTER_INFO_BESPEAKMONEY, typeof(Decimal));
            this.table.Columns.Add(T_REGISTER_INFO_BALANCESTATE, typeof(int));
            this.table.Columns.Add(T_REGISTER_INFO_BALANCEDATE, typeof(DateTime));
            this.table.Columns.Add(T_REGISTER_INFO_BALANCEOPERATOR, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_INVOICEDATE, typeof(DateTime));
            this.table.Columns.Add(T_REGISTER_INFO_INVOICEOPERATOR, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_EXECDATE, typeof(DateTime));
            // AGEUNIT is added after EXECDATE rather than next to AGE. Any code that reads
            // columns by position rather than by name depends on this order.
            this.table.Columns.Add(T_REGISTER_INFO_AGEUNIT, typeof(string));
            // The three SICKNESS columns are created after AGEUNIT, which makes them the last
            // three columns of the table, even though their constants are declared before
            // CHECKFEE.
            this.table.Columns.Add(T_REGISTER_INFO_SICKNESS1, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_SICKNESS2, typeof(string));
            this.table.Columns.Add(T_REGISTER_INFO_SICKNESS3, typeof(string));
            // The key order is REGISTERID then CANCELMARK, and Rows.Find expects values in that
            // order: Find(new object[] { "R1", "0" }) returns the row with REGISTERID "R1" and
            // CANCELMARK "0", or null if there is none.
            this.list = new System.Collections.ArrayList();
            this.col = this.table.Columns[T_REGISTER_INFO_REGISTERID];
            this.list.Add(this.col);
            this.col = this.table.Columns[T_REGISTER_INFO_CANCELMARK];
            this.list.Add(this.col);
            // Setting PrimaryKey makes both columns non-nullable and unique as a pair: rows ("R1",
            // "0") and ("R1", "1") can coexist, but adding a second ("R1", "0") throws
            // ConstraintException. String key values are compared using the table's CaseSensitive
            // setting, which is false unless changed.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));
            this.Tables.Add(this.table);
        }
    }
}
