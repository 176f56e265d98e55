/*
 * Defines a DataSet with a single D_ECIPE_MEDICINE table whose 35 columns are created from the
 * public name constants, one column per constant. The constants are how the class exposes its
 * schema: callers read and write rows by indexing with them, and the column types fixed here
 * decide what values a row accepts. The public constructor builds the table. The private
 * serialization constructor instead lets the DataSet base restore the tables from serialized data.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace EntityData.His.Clinic
{
	#region DataSet
	/// <summary>
	/// Prescription medicines of outpatient charges: the D_ECIPE_MEDICINE table, with the columns
	/// that EcipeMedicineDAO writes and the charge and refund rules fill in new rows.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")] 
	public class EcipeMedicineData : DataSet
	{
		#region Constant

		/// <summary>
		/// Each constant's text is the column name in the DataTable, so changing a constant's value
		/// renames the column it indexes, and any code that spells the old name literally would no
		/// longer find it.
		/// </summary>
		public const string D_ECIPE_MEDICINE_ORDERID = "ORDERID";
		public const string D_ECIPE_MEDICINE_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string D_ECIPE_MEDICINE_DIAGNOSEID = "DIAGNOSEID";
		public const string D_ECIPE_MEDICINE_LEECHDOMNO = "LEECHDOMNO";
		public const string D_ECIPE_MEDICINE_LEECHDOMNAME = "LEECHDOMNAME";
		public const string D_ECIPE_MEDICINE_SPECS = "SPECS";
		public const string D_ECIPE_MEDICINE_UNIT = "UNIT";
		public const string D_ECIPE_MEDICINE_AMOUNT = "AMOUNT";
		public const string D_ECIPE_MEDICINE_EXISTINGAMOUNT = "EXISTINGAMOUNT";
		public const string D_ECIPE_MEDICINE_PACKAMOUNT = "PACKAMOUNT";
		public const string D_ECIPE_MEDICINE_UNITPRICE = "UNITPRICE";
		public const string D_ECIPE_MEDICINE_TOTALMONEY = "TOTALMONEY";
		public const string D_ECIPE_MEDICINE_DOSAGE = "DOSAGE";
		public const string D_ECIPE_MEDICINE_DOSE = "DOSE";
		public const string D_ECIPE_MEDICINE_REGISTEROFFICEID = "REGISTEROFFICEID";
		public const string D_ECIPE_MEDICINE_DOCTORID = "DOCTORID";
		public const string D_ECIPE_MEDICINE_STOREROOMID = "STOREROOMID";
		public const string D_ECIPE_MEDICINE_SENDLEECHDOMPHARMACYID = "SENDLEECHDOMPHARMACYID";
		public const string D_ECIPE_MEDICINE_ECIPENUM = "ECIPENUM";
		public const string D_ECIPE_MEDICINE_SERIALNO = "SERIALNO";
		public const string D_ECIPE_MEDICINE_MEDICARETYPE = "MEDICARETYPE";
		public const string D_ECIPE_MEDICINE_OPERATEDATE = "OPERATEDATE";
		public const string D_ECIPE_MEDICINE_OPERATORID = "OPERATORID";
		public const string D_ECIPE_MEDICINE_OLDOPERATOR = "OLDOPERATOR";
		public const string D_ECIPE_MEDICINE_OLDORDERID = "OLDORDERID";
		public const string D_ECIPE_MEDICINE_CANCELMARK = "CANCELMARK";
		public const string D_ECIPE_MEDICINE_SENDLEECHDOMMARK = "SENDLEECHDOMMARK";
		public const string D_ECIPE_MEDICINE_ISCHANGELEECHDOMSTATE = "ISCHANGELEECHDOMSTATE";
		public const string D_ECIPE_MEDICINE_GIVELEECHDOMTIME = "GIVELEECHDOMTIME";
		public const string D_ECIPE_MEDICINE_GIVELEECHDOMWORKER = "GIVELEECHDOMWORKER";
		public const string D_ECIPE_MEDICINE_CLINICRECIPEID = "CLINICRECIPEID";
		public const string D_ECIPE_MEDICINE_SUMMARY = "SUMMARY";
		public const string D_ECIPE_MEDICINE_PITCHON = "PITCHON";
		public const string D_ECIPE_MEDICINE_TRANSNUMBER = "TRANSNUMBER";
		public const string D_ECIPE_MEDICINE_UPLOADTIME = "UPLOADTIME";
		
		#endregion

		#region Variable

		/// <summary>
		/// Assigned only in BuildDataTables, so it is null on an instance produced by the
		/// serialization constructor; Tables["D_ECIPE_MEDICINE"] reaches the table in both cases.
		/// </summary>
		private DataTable table;

		#endregion

		#region Contructor

		/// <summary>
		/// Private, so only the serialization machinery reaches it. It does not call
		/// BuildDataTables, because the base constructor restores the tables from the serialized
		/// data.
		/// </summary>
		private EcipeMedicineData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		public EcipeMedicineData()
		{
			// Without this call the DataSet would have no tables, and every lookup by table or
			// column name would fail.
			this.BuildDataTables();
		}

		#endregion

		#region Function

		/// <summary>
		/// Build Tables.
		/// </summary>
		private void BuildDataTables()
		{
			// Columns are added in the order the constants are declared, so access by column
			// position sees that same order.
			table = new DataTable("D_ECIPE_MEDICINE");
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_ORDERID, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_DETAILACCOUNTID, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_DIAGNOSEID, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_LEECHDOMNO, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_LEECHDOMNAME, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_SPECS, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_UNIT, typeof(System.String));
			// Quantities, prices, money, dosage and dose are all Decimal, so arithmetic on them
			// such as 12.50 × 3 = 37.50 stays exact. The DataTable converts a value set into these
			// columns to Decimal, or rejects it if it cannot convert.
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_AMOUNT, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_EXISTINGAMOUNT, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_PACKAMOUNT, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_UNITPRICE, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_TOTALMONEY, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_DOSAGE, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_DOSE, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_REGISTEROFFICEID, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_DOCTORID, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_STOREROOMID, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_SENDLEECHDOMPHARMACYID, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_ECIPENUM, typeof(System.String));
			// SERIALNO is an Int32 column, while the order, account, diagnosis and other id
			// columns are strings.
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_SERIALNO, typeof(System.Int32));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_MEDICARETYPE, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_OPERATEDATE, typeof(System.DateTime));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_OPERATORID, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_OLDOPERATOR, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_OLDORDERID, typeof(System.String));
			// CANCELMARK, SENDLEECHDOMMARK and ISCHANGELEECHDOMSTATE are Int32 columns, not
			// Boolean, unlike PITCHON below.
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_CANCELMARK, typeof(System.Int32));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_SENDLEECHDOMMARK, typeof(System.Int32));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_ISCHANGELEECHDOMSTATE, typeof(System.Int32));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_GIVELEECHDOMTIME, typeof(System.DateTime));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_GIVELEECHDOMWORKER, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_CLINICRECIPEID, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_SUMMARY, typeof(System.String));
			// PITCHON is the only Boolean column. Like every column here it also accepts DBNull,
			// since AllowDBNull is never turned off, so readers must check for DBNull before
			// casting.
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_PITCHON, typeof(System.Boolean));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_TRANSNUMBER, typeof(System.String));
			table.Columns.Add(EcipeMedicineData.D_ECIPE_MEDICINE_UPLOADTIME, typeof(System.DateTime));

			// The table is reachable through Tables only once it is added here.
			this.Tables.Add(table);

		}

		#endregion

	}
	#endregion

}
