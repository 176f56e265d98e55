/*
 * Defines a DataSet whose public constructor creates one empty DataTable named
 * H_INHOSLEECHDOM_RECORD. Its columns are named by the public string constants and typed in
 * BuildDataTables. Each constant feeds exactly one Columns.Add call, in the order the constants
 * are declared, so both the names and the column ordinals come from this one file. Callers address
 * columns through the constants rather than literals. The protected constructor serves DataSet
 * deserialization: it lets the base class restore the tables and rows and does not call
 * BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// Typed DataSet for the H_INHOSLEECHDOM_RECORD table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class InHosLeechdomRecordRefundData : DataSet
	{
		#region H_INHOSLEECHDOM_RECORD
		/// <summary>
		/// Each constant is the exact DataColumn name that BuildDataTables creates. Because they
		/// are const, the strings are compiled into every assembly that uses them, so changing a
		/// value means rebuilding those callers as well as this class.
		/// </summary>
		public const string H_INHOSLEECHDOM_RECORD_INHOSID = "INHOSID";
		public const string H_INHOSLEECHDOM_RECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_INHOSLEECHDOM_RECORD_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMNO = "LEECHDOMNO";
		public const string H_INHOSLEECHDOM_RECORD_ECIPENUM = "ECIPENUM";
		public const string H_INHOSLEECHDOM_RECORD_UNITPRICE = "UNITPRICE";
		public const string H_INHOSLEECHDOM_RECORD_AMOUNT = "AMOUNT";
		public const string H_INHOSLEECHDOM_RECORD_MONEY = "MONEY";
		public const string H_INHOSLEECHDOM_RECORD_DOSAGE = "DOSAGE";
		public const string H_INHOSLEECHDOM_RECORD_BILLOFOFFICEID = "BILLOFOFFICEID";
		public const string H_INHOSLEECHDOM_RECORD_BILLOFDOCTORID = "BILLOFDOCTORID";
		public const string H_INHOSLEECHDOM_RECORD_STOREROOM = "STOREROOM";
		public const string H_INHOSLEECHDOM_RECORD_OCCUROFFICEID = "OCCUROFFICEID";
		/// <summary>
		/// OPERATEDATE is distinct from OPERATEDTIME at the end of the region. Both are DateTime
		/// columns, so mixing up the two constants reads a different column without raising any
		/// error.
		/// </summary>
		public const string H_INHOSLEECHDOM_RECORD_OPERATEDATE = "OPERATEDATE";
		public const string H_INHOSLEECHDOM_RECORD_OPERATORID = "OPERATORID";
		public const string H_INHOSLEECHDOM_RECORD_LEAVEHOSLEECHDOM = "LEAVEHOSLEECHDOM";
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMSTATE = "LEECHDOMSTATE";
		public const string H_INHOSLEECHDOM_RECORD_SENDLEECHDOMMARK = "SENDLEECHDOMMARK";
		public const string H_INHOSLEECHDOM_RECORD_MEDICARETYPE = "MEDICARETYPE";
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMNAME = "LEECHDOMNAME";
		public const string H_INHOSLEECHDOM_RECORD_SPECS = "SPECS";
		public const string H_INHOSLEECHDOM_RECORD_UNIT = "UNIT";
		public const string H_INHOSLEECHDOM_RECORD_STOREROOMID = "STOREROOMID";
		public const string H_INHOSLEECHDOM_RECORD_SUMMARY = "SUMMARY";
		public const string H_INHOSLEECHDOM_RECORD_PITCHON = "PITCHON";
		public const string H_INHOSLEECHDOM_RECORD_HANGID = "HANGID";
		public const string H_INHOSLEECHDOM_RECORD_HANGITEMID = "HANGITEMID";
		public const string H_INHOSLEECHDOM_RECORD_HANGTIME = "HANGTIME";
		public const string H_INHOSLEECHDOM_RECORD_PATIENTNAME = "PATIENTNAME";
		public const string H_INHOSLEECHDOM_RECORD_OLDAMOUNT = "OLDAMOUNT";
		public const string H_INHOSLEECHDOM_RECORD_CURRENCYNAME = "CURRENCYNAME";
		public const string H_INHOSLEECHDOM_RECORD_UNITAMOUNT = "UNITAMOUNT";
		public const string H_INHOSLEECHDOM_RECORD_OLDUNITAMOUNT = "OLDUNITAMOUNT";
		public const string H_INHOSLEECHDOM_RECORD_INHOSPITALUNIT = "INHOSPITALUNIT";
		public const string H_INHOSLEECHDOM_RECORD_CHANGERATIO = "CHANGERATIO";
		public const string H_INHOSLEECHDOM_RECORD_OLDUNITPRICE = "OLDUNITPRICE";
		public const string H_INHOSLEECHDOM_RECORD_DIAGNOSEID = "DIAGNOSEID";
		public const string H_INHOSLEECHDOM_RECORD_LEECHSOURCETYPE = "LEECHSOURCETYPE";
		public const string H_INHOSLEECHDOM_RECORD_APPLYID = "APPLYID";
		public const string H_INHOSLEECHDOM_RECORD_SERIALNO = "SERIALNO";
		public const string H_INHOSLEECHDOM_RECORD_TJHMONEY = "TJHMONEY";
		public const string H_INHOSLEECHDOM_RECORD_TJHUNITPRICE = "TJHUNITPRICE";
		public const string H_INHOSLEECHDOM_RECORD_ISCHANGEPHARMACY = "ISCHANGEPHARMACY";
		public const string H_INHOSLEECHDOM_RECORD_MESSAGESTATE = "MESSAGESTATE";
		public const string H_INHOSLEECHDOM_RECORD_CHANGELEECHDOMNO = "CHANGELEECHDOMNO";
		public const string H_INHOSLEECHDOM_RECORD_CHANGEUNITPRICE = "CHANGEUNITPRICE";
		public const string H_INHOSLEECHDOM_RECORD_CHANGEMONEY = "CHANGEMONEY";
		public const string H_INHOSLEECHDOM_RECORD_ISCHANGELEECHDOMSTATE = "ISCHANGELEECHDOMSTATE";
		public const string H_INHOSLEECHDOM_RECORD_SENDLEECHDOMPHARMACYID = "SENDLEECHDOMPHARMACYID";
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMCLASS = "LEECHDOMCLASS";
		public const string H_INHOSLEECHDOM_RECORD_EXECTYPE = "EXECTYPE";
		public const string H_INHOSLEECHDOM_RECORD_PACK = "PACK";
		public const string H_INHOSLEECHDOM_RECORD_DOSAGEPHYSICIAN = "DOSAGEPHYSICIAN";
		public const string H_INHOSLEECHDOM_RECORD_FREQ = "FREQ";
		public const string H_INHOSLEECHDOM_RECORD_DOSE = "DOSE";
		public const string H_INHOSLEECHDOM_RECORD_DOSEUNIT = "DOSEUNIT";
		public const string H_INHOSLEECHDOM_RECORD_CODEXEXECTYPE = "CODEXEXECTYPE";
		public const string H_INHOSLEECHDOM_RECORD_CHARGESTATE = "CHARGESTATE";
		public const string H_INHOSLEECHDOM_RECORD_DOSAGETYPE = "DOSAGETYPE";
		public const string H_INHOSLEECHDOM_RECORD_NMEDICARETYPE = "NMEDICARETYPE";
		public const string H_INHOSLEECHDOM_RECORD_MEDICINEAPPROVE = "MEDICINEAPPROVE";
		public const string H_INHOSLEECHDOM_RECORD_EXECOFFICETYPE = "EXECOFFICETYPE";
		public const string H_INHOSLEECHDOM_RECORD_TRANSNUMBER = "TRANSNUMBER";
		public const string H_INHOSLEECHDOM_RECORD_UPLOADTIME = "UPLOADTIME";
		public const string H_INHOSLEECHDOM_RECORD_DISCOUNTDEFRAY = "DISCOUNTDEFRAY";
		public const string H_INHOSLEECHDOM_RECORD_OCCURDATE = "OCCURDATE";
		public const string H_INHOSLEECHDOM_RECORD_BATCHSERIAL = "BATCHSERIAL";
		public const string H_INHOSLEECHDOM_RECORD_ANTIBACTERIALLEVEL = "ANTIBACTERIALLEVEL";
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMALIAS = "LEECHDOMALIAS";
		public const string H_INHOSLEECHDOM_RECORD_COLOR = "COLOR";
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMCHANGECOLOR = "LEECHDOMCHANGECOLOR";
		public const string H_INHOSLEECHDOM_RECORD_SHOWAMOUNT = "SHOWAMOUNT";
		public const string H_INHOSLEECHDOM_RECORD_PHARMACYID = "PHARMACYID";
		public const string H_INHOSLEECHDOM_RECORD_PHARMACYSHOWPACK = "PHARMACYSHOWPACK";
		public const string H_INHOSLEECHDOM_RECORD_PRODUCTAREA = "PRODUCTAREA";
		public const string H_INHOSLEECHDOM_RECORD_ITEMID = "ITEMID";
		public const string H_INHOSLEECHDOM_RECORD_ACCOUNTSTYPE = "ACCOUNTSTYPE";
		public const string H_INHOSLEECHDOM_RECORD_EXECOFFICEID = "EXECOFFICEID";
		public const string H_INHOSLEECHDOM_RECORD_TYPE = "TYPE";
		public const string H_INHOSLEECHDOM_RECORD_EXECOFFICE = "EXECOFFICE";
		public const string H_INHOSLEECHDOM_RECORD_PRICE = "PRICE";
		public const string H_INHOSLEECHDOM_RECORD_SPACE = "SPACE";
		public const string H_INHOSLEECHDOM_RECORD_RUNIT = "RUNIT";
		public const string H_INHOSLEECHDOM_RECORD_OPERATEDTIME = "OPERATEDTIME";
		#endregion

		/// <summary>
		/// Holds the single table that BuildDataTables creates and adds to Tables. Only the public
		/// constructor sets it, so on an instance made by the deserialization constructor it stays
		/// null and the table has to be reached through Tables["H_INHOSLEECHDOM_RECORD"].
		/// </summary>
		DataTable table = null;

		/// <summary>
		/// Builds the schema at once, so a new instance already holds one table with every column
		/// and zero rows.
		/// </summary>
		public InHosLeechdomRecordRefundData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// The DataSet base constructor restores tables, columns and rows from the serialized
		/// state. Calling BuildDataTables here as well would add a second table with the same name,
		/// which DataTableCollection.Add rejects with a DuplicateNameException.
		/// </summary>
		protected InHosLeechdomRecordRefundData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Creates the table, adds each column in constant order, then registers the table with the
		/// DataSet. The order fixes the column ordinals: INHOSID is ordinal 0, CURRENTINHOSMARK is
		/// 1 and OPERATEDTIME, the last of the 84 columns, is 83. Code that reads rows by index
		/// depends on this sequence.
		/// </summary>
		private void BuildDataTables()
		{
			// The table name is also its key in Tables, so callers can fetch it as
			// ds.Tables["H_INHOSLEECHDOM_RECORD"].
			table = new DataTable("H_INHOSLEECHDOM_RECORD");
			// Columns.Add(name, type) leaves AllowDBNull true and the default value as DBNull.
			// Every column therefore accepts missing values, and a new row holds DBNull in each
			// column until it is filled.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_INHOSID, typeof(string));
			// CURRENTINHOSMARK is decimal rather than int, so row[...] returns a boxed decimal. A
			// direct (int) cast on that value throws InvalidCastException; unbox it as decimal or
			// use Convert.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_CURRENTINHOSMARK, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DETAILACCOUNTID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMNO, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_ECIPENUM, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_UNITPRICE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_AMOUNT, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_MONEY, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSAGE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_BILLOFOFFICEID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_BILLOFDOCTORID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_STOREROOM, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_OCCUROFFICEID, typeof(string));
			// Reading a DateTime column that still holds DBNull with a (DateTime) cast throws, so
			// check IsNull first. The same holds for HANGTIME, OCCURDATE and OPERATEDTIME.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_OPERATORID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEAVEHOSLEECHDOM, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMSTATE, typeof(decimal));
			// Neighbouring numeric columns mix int (SENDLEECHDOMMARK) with decimal
			// (LEAVEHOSLEECHDOM, LEECHDOMSTATE). The unboxing type must match each column
			// individually.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_SENDLEECHDOMMARK, typeof(int));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_MEDICARETYPE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMNAME, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_SPECS, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_UNIT, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_STOREROOMID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_SUMMARY, typeof(string));
			// PITCHON is the only short column. Setting a value outside -32768..32767 on it, for
			// example 40000, fails the conversion to Int16 and throws when the row value is
			// assigned.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PITCHON, typeof(short));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANGID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANGITEMID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_HANGTIME, typeof(DateTime));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PATIENTNAME, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_OLDAMOUNT, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_CURRENCYNAME, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_UNITAMOUNT, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_OLDUNITAMOUNT, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_INHOSPITALUNIT, typeof(string));
			// CHANGERATIO is int, so a fractional value assigned to it is converted to an integer
			// and does not keep its fraction.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHANGERATIO, typeof(int));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_OLDUNITPRICE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DIAGNOSEID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHSOURCETYPE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_APPLYID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_SERIALNO, typeof(int));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_TJHMONEY, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_TJHUNITPRICE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_ISCHANGEPHARMACY, typeof(int));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_MESSAGESTATE, typeof(int));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHANGELEECHDOMNO, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHANGEUNITPRICE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHANGEMONEY, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_ISCHANGELEECHDOMSTATE, typeof(int));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_SENDLEECHDOMPHARMACYID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMCLASS, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_EXECTYPE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PACK, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSAGEPHYSICIAN, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_FREQ, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSEUNIT, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_CODEXEXECTYPE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_CHARGESTATE, typeof(int));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSAGETYPE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_NMEDICARETYPE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_MEDICINEAPPROVE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_EXECOFFICETYPE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_TRANSNUMBER, typeof(string));
			// UPLOADTIME is created as a string column, unlike OPERATEDATE, HANGTIME, OCCURDATE
			// and OPERATEDTIME. Any date it holds is text, so it sorts and filters as text and
			// needs parsing before date arithmetic.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_UPLOADTIME, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DISCOUNTDEFRAY, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_OCCURDATE, typeof(DateTime));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_BATCHSERIAL, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_ANTIBACTERIALLEVEL, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMALIAS, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_COLOR, typeof(int));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMCHANGECOLOR, typeof(int));
			// SHOWAMOUNT is text while AMOUNT is decimal. The two are stored independently, and
			// nothing in this class derives one from the other.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_SHOWAMOUNT, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PHARMACYID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PHARMACYSHOWPACK, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PRODUCTAREA, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_ITEMID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_ACCOUNTSTYPE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_EXECOFFICEID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_TYPE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_EXECOFFICE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PRICE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_SPACE, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_RUNIT, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_OPERATEDTIME, typeof(DateTime));
			// The table joins the DataSet only after all its columns exist. Its name must be
			// unique within Tables, so this method can run only once per instance.
			Tables.Add(table);
		}
	}
}
