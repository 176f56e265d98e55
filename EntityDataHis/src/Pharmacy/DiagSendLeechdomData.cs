/*
 * Defines an empty P_DIAGSENDLEECHDOM table of twenty-four columns, built when the public
 * constructor calls BuildDataTables. The columns are text identifiers, decimal state and money
 * columns, int SERIALNO and CURRENTINHOSMARK, and three DateTime columns. The serialization
 * constructor skips that call, which leaves the table field null and the tables to the DataSet
 * base. Callers set and read cells through the constants, which are the column names themselves.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the P_DIAGSENDLEECHDOM table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class DiagSendLeechdomData : DataSet
	{
		#region P_DIAGSENDLEECHDOM
		public const string P_DIAGSENDLEECHDOM_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string P_DIAGSENDLEECHDOM_LEECHDOMNO = "LEECHDOMNO";
		public const string P_DIAGSENDLEECHDOM_EXECPHARMACYID = "EXECPHARMACYID";
		public const string P_DIAGSENDLEECHDOM_REGISTEROFFICEID = "REGISTEROFFICEID";
		public const string P_DIAGSENDLEECHDOM_LEECHDOMSTATE = "LEECHDOMSTATE";
		public const string P_DIAGSENDLEECHDOM_SERIALNO = "SERIALNO";
		public const string P_DIAGSENDLEECHDOM_INHOSID = "INHOSID";
		public const string P_DIAGSENDLEECHDOM_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string P_DIAGSENDLEECHDOM_BILLOFOFFICEID = "BILLOFOFFICEID";
		public const string P_DIAGSENDLEECHDOM_OPERATORID = "OPERATORID";
		public const string P_DIAGSENDLEECHDOM_TOTALMONEY = "TOTALMONEY";
		public const string P_DIAGSENDLEECHDOM_AMOUNT = "AMOUNT";
		public const string P_DIAGSENDLEECHDOM_UNITPRICE = "UNITPRICE";
		public const string P_DIAGSENDLEECHDOM_OPERATEDATE = "OPERATEDATE";
		public const string P_DIAGSENDLEECHDOM_DOSAGE = "DOSAGE";
		public const string P_DIAGSENDLEECHDOM_ECIPEOPERATORID = "ECIPEOPERATORID";
		public const string P_DIAGSENDLEECHDOM_DIAGNOSEID = "DIAGNOSEID";
		public const string P_DIAGSENDLEECHDOM_ECIPEOPERATEDATE = "ECIPEOPERATEDATE";
		public const string P_DIAGSENDLEECHDOM_CLINICDOCTORID = "CLINICDOCTORID";
		public const string P_DIAGSENDLEECHDOM_DOSAGEPHYSICIANID = "DOSAGEPHYSICIANID";
		public const string P_DIAGSENDLEECHDOM_SUMMARY = "SUMMARY";
		/// <summary>
		/// ID is not the first column but has ordinal 21. The table declares no primary key, so ID
		/// values are not checked for uniqueness.
		/// </summary>
		public const string P_DIAGSENDLEECHDOM_ID = "ID";
		public const string P_DIAGSENDLEECHDOM_ECIPESTOREROOMID = "ECIPESTOREROOMID";
		public const string P_DIAGSENDLEECHDOM_DOSAGETIME = "DOSAGETIME";
		#endregion

		DataTable table = null;

		public DiagSendLeechdomData()
		{
			BuildDataTables();
		}

		protected DiagSendLeechdomData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("P_DIAGSENDLEECHDOM");
			table.Columns.Add(P_DIAGSENDLEECHDOM_DETAILACCOUNTID, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_LEECHDOMNO, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_EXECPHARMACYID, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_REGISTEROFFICEID, typeof(string));
			// LEECHDOMSTATE is decimal rather than text or int, so a state written as "1" is
			// stored as the number 1 and compares numerically.
			table.Columns.Add(P_DIAGSENDLEECHDOM_LEECHDOMSTATE, typeof(decimal));
			// SERIALNO and CURRENTINHOSMARK are int, so a decimal 0.5 set into either is rounded
			// to even and stored as 0.
			table.Columns.Add(P_DIAGSENDLEECHDOM_SERIALNO, typeof(int));
			table.Columns.Add(P_DIAGSENDLEECHDOM_INHOSID, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(P_DIAGSENDLEECHDOM_BILLOFOFFICEID, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_OPERATORID, typeof(string));
			// TOTALMONEY, AMOUNT and UNITPRICE are independent decimal columns with no expression.
			// With AMOUNT 2 and UNITPRICE 3.5, TOTALMONEY holds whatever the caller writes, not 7.
			table.Columns.Add(P_DIAGSENDLEECHDOM_TOTALMONEY, typeof(decimal));
			table.Columns.Add(P_DIAGSENDLEECHDOM_AMOUNT, typeof(decimal));
			table.Columns.Add(P_DIAGSENDLEECHDOM_UNITPRICE, typeof(decimal));
			table.Columns.Add(P_DIAGSENDLEECHDOM_OPERATEDATE, typeof(DateTime));
			// DOSAGE is a decimal column and is distinct from DOSAGETIME, which holds a DateTime.
			table.Columns.Add(P_DIAGSENDLEECHDOM_DOSAGE, typeof(decimal));
			table.Columns.Add(P_DIAGSENDLEECHDOM_ECIPEOPERATORID, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_DIAGNOSEID, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_ECIPEOPERATEDATE, typeof(DateTime));
			table.Columns.Add(P_DIAGSENDLEECHDOM_CLINICDOCTORID, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_DOSAGEPHYSICIANID, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_SUMMARY, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_ID, typeof(string));
			table.Columns.Add(P_DIAGSENDLEECHDOM_ECIPESTOREROOMID, typeof(string));
			// DOSAGETIME is the last column, at ordinal 23. Text written into it must parse as a
			// date, or the assignment throws.
			table.Columns.Add(P_DIAGSENDLEECHDOM_DOSAGETIME, typeof(DateTime));
			Tables.Add(table);
		}
	}
}
