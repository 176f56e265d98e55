/*
 * Defines a DataSet whose single table, P_LEAVEHOSSENDLEECHDOM, holds 28 typed columns: mostly
 * strings, with several decimal, int and DateTime columns. The public constructor builds the
 * schema and a five-column composite primary key, while the private serialization constructor
 * restores both from the stream instead. Callers use the constants for column names, except
 * SENDLEECHDOMPHARMACYID, which is added by its literal name only.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// LeaveHosSendLeechdomData 的摘要描述。
	/// </summary>
    [DesignerCategory("Code")]
    [Serializable()]
    public class LeaveHosSendLeechdomData : DataSet
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public LeaveHosSendLeechdomData()
            : base()
        {
            BuildDataTables();
        }
        #endregion
        #region 属性

        /// <summary>
        /// Each constant equals the literal column name stored in the table, so callers can read
        /// values as row[P_LEAVEHOSSENDLEECHDOM_AMOUNT] instead of repeating the string.
        /// </summary>
        public const string P_LEAVEHOSSENDLEECHDOM_ID = "ID";
        public const string P_LEAVEHOSSENDLEECHDOM_INHOSID = "INHOSID";
        public const string P_LEAVEHOSSENDLEECHDOM_DETAILACCOUNTID = "DETAILACCOUNTID";
        public const string P_LEAVEHOSSENDLEECHDOM_EXECPHARMACYID = "EXECPHARMACYID";
        public const string P_LEAVEHOSSENDLEECHDOM_LEECHDOMSTATE = "LEECHDOMSTATE";
        public const string P_LEAVEHOSSENDLEECHDOM_DOSAGEPHYSICIANID = "DOSAGEPHYSICIANID";
        public const string P_LEAVEHOSSENDLEECHDOM_OPERATEDATE = "OPERATEDATE";
        public const string P_LEAVEHOSSENDLEECHDOM_OPERATORID = "OPERATORID";
        public const string P_LEAVEHOSSENDLEECHDOM_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string P_LEAVEHOSSENDLEECHDOM_LEECHDOMNO = "LEECHDOMNO";
        public const string P_LEAVEHOSSENDLEECHDOM_UNITPRICE = "UNITPRICE";
        public const string P_LEAVEHOSSENDLEECHDOM_AMOUNT = "AMOUNT";
        public const string P_LEAVEHOSSENDLEECHDOM_MONEY = "MONEY";
        public const string P_LEAVEHOSSENDLEECHDOM_DOSAGE = "DOSAGE";
        public const string P_LEAVEHOSSENDLEECHDOM_BILLOFOFFICEID = "BILLOFOFFICEID";
        public const string P_LEAVEHOSSENDLEECHDOM_BILLOFDOCTORID = "BILLOFDOCTORID";
        public const string P_LEAVEHOSSENDLEECHDOM_ECIPESTOREROOMID = "ECIPESTOREROOMID";
        public const string P_LEAVEHOSSENDLEECHDOM_OCCUROFFICEID = "OCCUROFFICEID";
        public const string P_LEAVEHOSSENDLEECHDOM_ECIPEOPERATEDATE = "ECIPEOPERATEDATE";
        public const string P_LEAVEHOSSENDLEECHDOM_ECIPEOPERATORID = "ECIPEOPERATORID";
        public const string P_LEAVEHOSSENDLEECHDOM_LEAVEHOSLEECHDOM = "LEAVEHOSLEECHDOM";
        public const string P_LEAVEHOSSENDLEECHDOM_CURRENCYNAME = "CURRENCYNAME";
        public const string P_LEAVEHOSSENDLEECHDOM_SENDLEECHDOMOFFICEID = "SENDLEECHDOMOFFICEID";
        public const string P_LEAVEHOSSENDLEECHDOM_ISCHANGEPHARMACY = "ISCHANGEPHARMACY";
        public const string P_LEAVEHOSSENDLEECHDOM_OFFICESENDLEENUM = "OFFICESENDLEENUM";
        public const string P_LEAVEHOSSENDLEECHDOM_LEECHSOURCETYPE = "LEECHSOURCETYPE";
        public const string P_LEAVEHOSSENDLEECHDOM_EXECTYPE = "EXECTYPE";             

        /// <summary>
        /// These are scratch fields used only inside BuildDataTables. col is reassigned for each
        /// key column, and list gathers those columns in key order.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
        #endregion

        #region 构造函数
        /// <summary>
        /// The base constructor rebuilds the table from the serialized data, so BuildDataTables
        /// runs only from the public constructor.
        /// </summary>
        private LeaveHosSendLeechdomData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
        /// <summary>
        /// 初始化数据集
        /// </summary>
        private void BuildDataTables()
        {
            this.table = new DataTable("P_LEAVEHOSSENDLEECHDOM");
            // ID is decimal and is not one of the key columns, so the table itself accepts rows
            // with repeated ID values.
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_ID, typeof(decimal));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_INHOSID, typeof(String));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_DETAILACCOUNTID, typeof(String));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_EXECPHARMACYID, typeof(String));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_LEECHDOMSTATE, typeof(System.Decimal));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_DOSAGEPHYSICIANID, typeof(string));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_OPERATEDATE, typeof(DateTime));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_OPERATORID, typeof(String));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_CURRENTINHOSMARK, typeof(decimal));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_LEECHDOMNO, typeof(string));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_UNITPRICE, typeof(decimal));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_AMOUNT,typeof (int ));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_MONEY, typeof(decimal));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_DOSAGE, typeof(int));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_BILLOFOFFICEID, typeof(String));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_BILLOFDOCTORID, typeof(String));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_ECIPESTOREROOMID, typeof(String));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_OCCUROFFICEID, typeof(String));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_ECIPEOPERATEDATE, typeof(DateTime));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_ECIPEOPERATORID, typeof(string));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_LEAVEHOSLEECHDOM, typeof(int));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_CURRENCYNAME, typeof(string));

            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_SENDLEECHDOMOFFICEID, typeof(string));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_ISCHANGEPHARMACY, typeof(int));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_OFFICESENDLEENUM, typeof(string));
            // This column has no constant, so code must use the literal "SENDLEECHDOMPHARMACYID"
            // to read or write it.
            this.table.Columns.Add("SENDLEECHDOMPHARMACYID", typeof(string));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_LEECHSOURCETYPE, typeof(string));
            this.table.Columns.Add(P_LEAVEHOSSENDLEECHDOM_EXECTYPE, typeof(string));            

            // The key order built here is INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID,
            // LEECHDOMSTATE, LEECHDOMNO. Rows.Find with an object[] must supply values in this
            // order, not in the order the columns were added.
            this.list = new ArrayList();
            this.col = table.Columns[P_LEAVEHOSSENDLEECHDOM_INHOSID];
            this.list.Add(this.col);
            this.col = table.Columns[P_LEAVEHOSSENDLEECHDOM_CURRENTINHOSMARK];
            this.list.Add(this.col);
            this.col = table.Columns[P_LEAVEHOSSENDLEECHDOM_DETAILACCOUNTID];
            this.list.Add(this.col);
            this.col = table.Columns[P_LEAVEHOSSENDLEECHDOM_LEECHDOMSTATE];
            this.list.Add(this.col);
            this.col = table.Columns[P_LEAVEHOSSENDLEECHDOM_LEECHDOMNO];
            this.list.Add(this.col);

            // ToArray(typeof(DataColumn)) yields an array the cast turns into DataColumn[].
            // Setting it adds a unique constraint over all five columns and makes each non-null.
            // Two rows that agree on four key columns but differ in LEECHDOMNO are both accepted,
            // while a full repeat throws ConstraintException, as does a null LEECHDOMSTATE.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));
            // The key is set before the table joins the DataSet, so callers reaching it through
            // Tables["P_LEAVEHOSSENDLEECHDOM"] always see the finished schema.
            this.Tables.Add(this.table);
        }
    }
}
