/*
 * Builds a serializable DataSet with one table, H_INHOSPERSONPAYREPORTBYDAY, of fifty typed
 * columns and a composite primary key on CHARGEID and OPERATORID. Each name constant declared in
 * the class is added exactly once as a column, so the constants are the names callers use to index
 * rows. The public constructor runs BuildDataTables to create the schema. The private constructor
 * instead lets the base DataSet restore its tables from serialized data, without calling
 * BuildDataTables. Every column has one of four types: decimal, Int32, DateTime or string.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	///		Summary description for InhosPersonPayReportBydayData.
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class InhosPersonPayReportBydayData : DataSet
	{
		/// <summary>
		/// A new column needs both a constant here and a matching Columns.Add call in
		/// BuildDataTables; adding a name the table already holds throws a DuplicateNameException.
		/// </summary>
		public const string INHOSPERSONPAYREPORTBYDAY_ARREAR = "ARREAR";
		public const string INHOSPERSONPAYREPORTBYDAY_BLANKOUTINVOICE = "BLANKOUTINVOICE";
		public const string INHOSPERSONPAYREPORTBYDAY_BLANKOUTINVOICENUM = "BLANKOUTINVOICENUM";
		public const string INHOSPERSONPAYREPORTBYDAY_CASHADVANCE = "CASHADVANCE";
		public const string INHOSPERSONPAYREPORTBYDAY_CHARGEID = "CHARGEID";
		public const string INHOSPERSONPAYREPORTBYDAY_CHECKOUTPERSON = "CHECKOUTPERSON";
		public const string INHOSPERSONPAYREPORTBYDAY_CHECKOUTTIME = "CHECKOUTTIME";
		public const string INHOSPERSONPAYREPORTBYDAY_CHEQUEADVANCE = "CHEQUEADVANCE";
		public const string INHOSPERSONPAYREPORTBYDAY_ENDTIME = "ENDTIME";
		public const string INHOSPERSONPAYREPORTBYDAY_GATHERINGDATE = "GATHERINGDATE";
		public const string INHOSPERSONPAYREPORTBYDAY_GATHERINGMONEY = "GATHERINGMONEY";
		public const string INHOSPERSONPAYREPORTBYDAY_INDIVIDUALPAY = "INDIVIDUALPAY";
		public const string INHOSPERSONPAYREPORTBYDAY_INVOICEENDNO = "INVOICEENDNO";
		public const string INHOSPERSONPAYREPORTBYDAY_INVOICENUM = "INVOICENUM";
		public const string INHOSPERSONPAYREPORTBYDAY_INVOICESTARTNO = "INVOICESTARTNO";
		public const string INHOSPERSONPAYREPORTBYDAY_OPERATORID = "OPERATORID";
		public const string INHOSPERSONPAYREPORTBYDAY_REMARK = "REMARK";
		public const string INHOSPERSONPAYREPORTBYDAY_RETURNINVOICE = "RETURNINVOICE";
		public const string INHOSPERSONPAYREPORTBYDAY_RETURNINVOICENUM = "RETURNINVOICENUM";
		public const string INHOSPERSONPAYREPORTBYDAY_STARTTIME = "STARTTIME";
		public const string INHOSPERSONPAYREPORTBYDAY_JILHOSINVOICENUM="JILHOSINVOICENUM";
		public const string INHOSPERSONPAYREPORTBYDAY_SILHOSINVOICENUM="SILHOSINVOICENUM";
		public const string INHOSPERSONPAYREPORTBYDAY_JILPERSONNUM="JILPERSONNUM";
		public const string INHOSPERSONPAYREPORTBYDAY_CUTRATEMONEY="CUTRATEMONEY";
		public const string INHOSPERSONPAYREPORTBYDAY_SILPERSONNUM="SILPERSONNUM";
		public const string INHOSPERSONPAYREPORTBYDAY_ADVANCEINVOICENUM="ADVANCEINVOICENUM";
		public const string INHOSPERSONPAYREPORTBYDAY_NORMALLEAVEHOSNUM="NORMALLEAVEHOSNUM";
		public const string INHOSPERSONPAYREPORTBYDAY_REPRTLEAVEHOSNUM="REPRTLEAVEHOSNUM";
		public const string INHOSPERSONPAYREPORTBYDAY_LEAVECHANGENUM="LEAVECHANGENUM";
		public const string INHOSPERSONPAYREPORTBYDAY_JICSUM="JICSUM";
		public const string INHOSPERSONPAYREPORTBYDAY_SIARREAR="SIARREAR";
		public const string INHOSPERSONPAYREPORTBYDAY_JIPPAY="JIPPAY";
		public const string INHOSPERSONPAYREPORTBYDAY_SIPPAY="SIPPAY";
		public const string INHOSPERSONPAYREPORTBYDAY_ACCOUNTBALANCE="ACCOUNTBALANCE";		
		public const string INHOSPERSONPAYREPORTBYDAY_CCHADVANCE="CCHADVANCE";		
		public const string INHOSPERSONPAYREPORTBYDAY_CCQADVANCE="CCQADVANCE";		
		public const string INHOSPERSONPAYREPORTBYDAY_CCHADVANCENUM="CCHADVANCENUM";		
		public const string INHOSPERSONPAYREPORTBYDAY_CCQADVANCENUM="CCQADVANCENUM";		
		public const string INHOSPERSONPAYREPORTBYDAY_ARREARAGEINVOICENUM="ARREARAGEINVOICENUM";		
		public const string INHOSPERSONPAYREPORTBYDAY_ARREARAGEPERSONNUM="ARREARAGEPERSONNUM";		
		public const string INHOSPERSONPAYREPORTBYDAY_ARREARAGEMONEY="ARREARAGEMONEY";		
		public const string INHOSPERSONPAYREPORTBYDAY_FACTMONEY="FACTMONEY";		
		public const string INHOSPERSONPAYREPORTBYDAY_RETURNARREARAGE="RETURNARREARAGE";		
		public const string INHOSPERSONPAYREPORTBYDAY_JIHTEMPPAY="JIHTEMPPAY";		
		public const string INHOSPERSONPAYREPORTBYDAY_REPRTINVOICE="REPRTINVOICE";		
		public const string INHOSPERSONPAYREPORTBYDAY_CHANGEINVOICE="CHANGEINVOICE";		
		public const string INHOSPERSONPAYREPORTBYDAY_BLANKBLANCEINVOICE="BLANKBLANCEINVOICE";		
		public const string INHOSPERSONPAYREPORTBYDAY_BLANKOUTVOICE="BLANKOUTVOICE";		
		public const string INHOSPERSONPAYREPORTBYDAY_ADVANCEINVOICEIDSTART="ADVANCEINVOICEIDSTART";		
		public const string INHOSPERSONPAYREPORTBYDAY_ADVANCEINVOICEIDEND="ADVANCEINVOICEIDEND";		
		/// <summary>
		/// These working fields are filled by BuildDataTables; col and list only carry the key
		/// columns until PrimaryKey is set from them.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		/// <summary>		
		/// InhosPersonPayReportBydayData constructor.
		/// </summary>
		private InhosPersonPayReportBydayData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public InhosPersonPayReportBydayData()
		{
			BuildDataTables();
		}
		/// <summary>
		/// The order of steps matters. All columns must exist before the key is built, because
		/// Columns[name] returns null for a name not yet added, and a null entry in the PrimaryKey
		/// array throws. The table joins Tables last, once its schema is complete.
		/// </summary>
		private void BuildDataTables()
		{//构建表
			//the definition of table
			this.table = new DataTable("H_INHOSPERSONPAYREPORTBYDAY");
			// Columns are added in constant order, which sets their ordinals: ARREAR is 0,
			// CHARGEID 4, OPERATORID 15 and ADVANCEINVOICEIDEND 49. ItemArray and Rows.Add with an
			// object array must follow this sequence.
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_ARREAR,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_BLANKOUTINVOICE,typeof(string));
			// Every column whose name ends in NUM, like this one, is Int32, and the table's other
			// numeric columns are decimal. Any column outside the key accepts DBNull, so readers
			// should test IsNull before casting; for example, (int)row["INVOICENUM"] on a DBNull
			// throws InvalidCastException.
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_BLANKOUTINVOICENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CASHADVANCE,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CHARGEID,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CHECKOUTPERSON,typeof(string));
			// Four columns hold DateTime: CHECKOUTTIME, ENDTIME, GATHERINGDATE and STARTTIME. A
			// string assigned to any of them is parsed on assignment, and text that cannot be
			// parsed throws an ArgumentException.
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CHECKOUTTIME,typeof(System.DateTime));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CHEQUEADVANCE,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_ENDTIME,typeof(System.DateTime));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_GATHERINGDATE,typeof(System.DateTime));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_GATHERINGMONEY,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_INDIVIDUALPAY,typeof(decimal));
			// INVOICEENDNO and INVOICESTARTNO, like ADVANCEINVOICEIDSTART and ADVANCEINVOICEIDEND,
			// are strings, so they compare as text: in a DataView sort on them, "100" orders
			// before "99".
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_INVOICEENDNO,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_INVOICENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_INVOICESTARTNO,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_OPERATORID,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_REMARK,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_RETURNINVOICE,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_RETURNINVOICENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_STARTTIME,typeof(System.DateTime));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_JILHOSINVOICENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_SILHOSINVOICENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_JILPERSONNUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CUTRATEMONEY,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_SILPERSONNUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_ADVANCEINVOICENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_NORMALLEAVEHOSNUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_REPRTLEAVEHOSNUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_LEAVECHANGENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_JICSUM,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_SIARREAR,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_JIPPAY,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_SIPPAY,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_ACCOUNTBALANCE,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CCHADVANCE,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CCQADVANCE,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CCHADVANCENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CCQADVANCENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_ARREARAGEINVOICENUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_ARREARAGEPERSONNUM,typeof(Int32));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_ARREARAGEMONEY,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_FACTMONEY,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_RETURNARREARAGE,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_JIHTEMPPAY,typeof(decimal));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_REPRTINVOICE,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_CHANGEINVOICE,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_BLANKBLANCEINVOICE,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_BLANKOUTVOICE,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_ADVANCEINVOICEIDSTART,typeof(string));
			this.table.Columns.Add(INHOSPERSONPAYREPORTBYDAY_ADVANCEINVOICEIDEND,typeof(string));


			//创建索引
			this.list = new ArrayList();
			// The key is the pair CHARGEID then OPERATORID. The table holds one row per pair, so
			// ("C1","O1") and ("C1","O2") may coexist, but adding another ("C1","O1") throws a
			// ConstraintException. Rows.Find needs both values in this order, and both columns
			// become non-null once the key is set.
			this.col = this.table.Columns[INHOSPERSONPAYREPORTBYDAY_CHARGEID];
			this.list.Add(this.col);
			this.col = this.table.Columns[INHOSPERSONPAYREPORTBYDAY_OPERATORID];
			this.list.Add(this.col);
		
			this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
			// Adding the finished table makes it reachable as
			// Tables["H_INHOSPERSONPAYREPORTBYDAY"] or Tables[0]. A second table of the same name
			// would throw a DuplicateNameException.
			this.Tables.Add(this.table);
		}
	}
}
