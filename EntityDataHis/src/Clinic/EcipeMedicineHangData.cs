/*
 * Builds a serializable DataSet holding one empty table, D_ECIPE_MEDICINE_HANG, with nineteen
 * typed columns named by the constants below. The public constructor runs BuildDataTables, which
 * adds every column, sets a two-column primary key of HANGID then HANGITEMID, and then adds the
 * table to the set. The private constructor is the deserialization path, where the serialized data
 * supplies the schema. The private fields are working storage for BuildDataTables alone.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace EntityData.His.Clinic
{
	#region DataSet
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")] 
	public class EcipeMedicineHangData : DataSet
	{
		#region Constant

		/// <summary>
		/// These constants let other code address columns by the same strings the table is built
		/// with. Because they are const, their values are copied into calling assemblies at compile
		/// time, so a changed value reaches those assemblies only after they are rebuilt.
		/// </summary>
		public const string D_ECIPE_MEDICINE_HANG_ORDERID = "ORDERID";
		public const string D_ECIPE_MEDICINE_HANG_LEECHDOMNO = "LEECHDOMNO";
		public const string D_ECIPE_MEDICINE_HANG_DIAGNOSEID = "DIAGNOSEID";
		public const string D_ECIPE_MEDICINE_HANG_AMOUNT = "AMOUNT";
		public const string D_ECIPE_MEDICINE_HANG_UNITPRICE = "UNITPRICE";
		public const string D_ECIPE_MEDICINE_HANG_TOTALMONEY = "TOTALMONEY";
		public const string D_ECIPE_MEDICINE_HANG_REGISTEROFFICEID = "REGISTEROFFICEID";
		public const string D_ECIPE_MEDICINE_HANG_DOCTORID = "DOCTORID";
		public const string D_ECIPE_MEDICINE_HANG_OPERATEDATE = "OPERATEDATE";
		public const string D_ECIPE_MEDICINE_HANG_STOREROOMID = "STOREROOMID";
		public const string D_ECIPE_MEDICINE_HANG_DOSAGE = "DOSAGE";
		public const string D_ECIPE_MEDICINE_HANG_OPERATORID = "OPERATORID";
		public const string D_ECIPE_MEDICINE_HANG_CANCELMARK = "CANCELMARK";
		public const string D_ECIPE_MEDICINE_HANG_HANGTIME = "HANGTIME";
		public const string D_ECIPE_MEDICINE_HANG_HANGITEMID = "HANGITEMID";
		public const string D_ECIPE_MEDICINE_HANG_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string D_ECIPE_MEDICINE_HANG_SENDLEECHDOMMARK = "SENDLEECHDOMMARK";
		public const string D_ECIPE_MEDICINE_HANG_ECIPENUM = "ECIPENUM";
		public const string D_ECIPE_MEDICINE_HANG_HANGID = "HANGID";
		
		#endregion

		#region Variable

		private DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		#endregion

		#region Contructor

		/// <summary>
		/// The serialization runtime uses this constructor. The base DataSet constructor restores
		/// tables and rows from the serialized data, so BuildDataTables must not run here: adding a
		/// second table named D_ECIPE_MEDICINE_HANG would throw a DuplicateNameException.
		/// </summary>
		private EcipeMedicineHangData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		public EcipeMedicineHangData()
		{
			this.BuildDataTables();
		}

		#endregion

		#region Function

		/// <summary>
		/// Build Tables.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("D_ECIPE_MEDICINE_HANG");
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_ORDERID, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_LEECHDOMNO, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_DIAGNOSEID, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_AMOUNT, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_UNITPRICE, typeof(System.Decimal));
			// TOTALMONEY is a plain stored column with no Expression, so nothing here derives it.
			// A row with AMOUNT 2 and UNITPRICE 3.5 keeps whatever TOTALMONEY the caller sets, not
			// 7.
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_TOTALMONEY, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_REGISTEROFFICEID, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_DOCTORID, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_OPERATEDATE, typeof(System.DateTime));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_STOREROOMID, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_DOSAGE, typeof(System.Decimal));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_OPERATORID, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_CANCELMARK, typeof(System.Int32));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_HANGTIME, typeof(System.DateTime));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_HANGITEMID, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_DETAILACCOUNTID, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_SENDLEECHDOMMARK, typeof(System.Int32));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_ECIPENUM, typeof(System.String));
			table.Columns.Add(EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_HANGID, typeof(System.String));
			
			// Key columns are gathered with HANGID first, even though it is declared last.
			// DataRowCollection.Find takes key values in this same order, as in Find(new object[]
			// { hangId, hangItemId }).
			list = new ArrayList();
			col = table.Columns[EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_HANGID];
			list.Add( col );
			col = table.Columns[EcipeMedicineHangData.D_ECIPE_MEDICINE_HANG_HANGITEMID];
			list.Add( col );

			// Setting PrimaryKey adds a unique constraint and makes both columns refuse DBNull.
			// With a row keyed ('H1', '1'), adding ('H1', '2') succeeds, but a second ('H1', '1')
			// throws ConstraintException.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

			this.Tables.Add(table);

		}

		#endregion

	}
	#endregion

}
