/*
 * Defines a DataSet with one table, T_MEDIBALANCE_CLINIC, of twelve columns. The parameterless
 * constructor builds it, and the DataSet base restores it on deserialization. Only TOTALMONEY and
 * MEDICAREPAY are decimal and BALANCETIME is DateTime; the other nine, SELFPAY and HOSPAY
 * included, are strings. No key is declared.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the T_MEDIBALANCE_CLINIC table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedibalanceClinicData : DataSet
	{
		#region T_MEDIBALANCE_CLINIC
		public const string T_MEDIBALANCE_CLINIC_BALANCEID = "BALANCEID";
		public const string T_MEDIBALANCE_CLINIC_MEDICARECODE = "MEDICARECODE";
		public const string T_MEDIBALANCE_CLINIC_PERSONNAME = "PERSONNAME";
		public const string T_MEDIBALANCE_CLINIC_PERSONUNIT = "PERSONUNIT";
		public const string T_MEDIBALANCE_CLINIC_PERSONTYPE = "PERSONTYPE";
		public const string T_MEDIBALANCE_CLINIC_INVOICEID = "INVOICEID";
		public const string T_MEDIBALANCE_CLINIC_TOTALMONEY = "TOTALMONEY";
		public const string T_MEDIBALANCE_CLINIC_MEDICAREPAY = "MEDICAREPAY";
		public const string T_MEDIBALANCE_CLINIC_SELFPAY = "SELFPAY";
		public const string T_MEDIBALANCE_CLINIC_HOSPAY = "HOSPAY";
		public const string T_MEDIBALANCE_CLINIC_BALANCETIME = "BALANCETIME";
		public const string T_MEDIBALANCE_CLINIC_BALANCEPERSONID = "BALANCEPERSONID";
		#endregion

		DataTable table = null;

		public MedibalanceClinicData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Protected; the table field is not assigned on this path.
		/// </summary>
		protected MedibalanceClinicData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// The table name is what Tables["T_MEDIBALANCE_CLINIC"] lookups match against.
			table = new DataTable("T_MEDIBALANCE_CLINIC");
			table.Columns.Add(T_MEDIBALANCE_CLINIC_BALANCEID, typeof(string));
			table.Columns.Add(T_MEDIBALANCE_CLINIC_MEDICARECODE, typeof(string));
			table.Columns.Add(T_MEDIBALANCE_CLINIC_PERSONNAME, typeof(string));
			table.Columns.Add(T_MEDIBALANCE_CLINIC_PERSONUNIT, typeof(string));
			table.Columns.Add(T_MEDIBALANCE_CLINIC_PERSONTYPE, typeof(string));
			table.Columns.Add(T_MEDIBALANCE_CLINIC_INVOICEID, typeof(string));
			// Because TOTALMONEY and MEDICAREPAY are decimal, they can be totalled directly, e.g.
			// with Compute("SUM(TOTALMONEY)", "").
			table.Columns.Add(T_MEDIBALANCE_CLINIC_TOTALMONEY, typeof(decimal));
			table.Columns.Add(T_MEDIBALANCE_CLINIC_MEDICAREPAY, typeof(decimal));
			// SELFPAY and HOSPAY are stored as strings, so totals over them need each value parsed
			// to a number first.
			table.Columns.Add(T_MEDIBALANCE_CLINIC_SELFPAY, typeof(string));
			table.Columns.Add(T_MEDIBALANCE_CLINIC_HOSPAY, typeof(string));
			table.Columns.Add(T_MEDIBALANCE_CLINIC_BALANCETIME, typeof(DateTime));
			table.Columns.Add(T_MEDIBALANCE_CLINIC_BALANCEPERSONID, typeof(string));
			Tables.Add(table);
		}
	}
}
