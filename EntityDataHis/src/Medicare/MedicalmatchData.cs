/*
 * Defines a DataSet with one table, T_MEDICAL_MATCH, whose twenty columns are all typed as string,
 * even those whose names end in SCAL or MONEY. Values therefore come back as text: a stored 0.85
 * reads back as the string "0.85", and callers must parse it before any arithmetic. The
 * parameterless constructor builds the table once, and the serialization constructor leaves that
 * to the DataSet base. No primary key is set.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the T_MEDICAL_MATCH table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedicalmatchData : DataSet
	{
		#region T_MEDICAL_MATCH
		/// <summary>
		/// Each constant's value equals its column name, so row[T_MEDICAL_MATCH_CAPMONEY] and
		/// row["CAPMONEY"] reach the same column. Lookup by name is case-insensitive when only one
		/// column matches.
		/// </summary>
		public const string T_MEDICAL_MATCH_YILEISCAL = "YILEISCAL";
		public const string T_MEDICAL_MATCH_SPECIALSCAL = "SPECIALSCAL";
		public const string T_MEDICAL_MATCH_BEDMONEY = "BEDMONEY";
		public const string T_MEDICAL_MATCH_PERSONTYPE = "PERSONTYPE";
		public const string T_MEDICAL_MATCH_MEDICALDEPART = "MEDICALDEPART";
		public const string T_MEDICAL_MATCH_REBATETYPE = "REBATETYPE";
		public const string T_MEDICAL_MATCH_TATOLSTARTEMONEY = "TATOLSTARTEMONEY";
		public const string T_MEDICAL_MATCH_STARTEMONEY = "STARTEMONEY";
		public const string T_MEDICAL_MATCH_CAPMONEY = "CAPMONEY";
		public const string T_MEDICAL_MATCH_STARTESCAL = "STARTESCAL";
		public const string T_MEDICAL_MATCH_REIMBURSESCAL = "REIMBURSESCAL";
		public const string T_MEDICAL_MATCH_MATERIALSCAL = "MATERIALSCAL";
		public const string T_MEDICAL_MATCH_MEDICINESCAL = "MEDICINESCAL";
		public const string T_MEDICAL_MATCH_PREVIOUSPAYSCAL = "PREVIOUSPAYSCAL";
		public const string T_MEDICAL_MATCH_LEASTREIMBURSE = "LEASTREIMBURSE";
		public const string T_MEDICAL_MATCH_CIVISERVANTSTARTEMONEY1 = "CIVISERVANTSTARTEMONEY1";
		public const string T_MEDICAL_MATCH_CIVISERVANTSCAL1 = "CIVISERVANTSCAL1";
		public const string T_MEDICAL_MATCH_CIVISERVANTSCAL2 = "CIVISERVANTSCAL2";
		public const string T_MEDICAL_MATCH_CIVISERVANTSTARTEMONEY2 = "CIVISERVANTSTARTEMONEY2";
		public const string T_MEDICAL_MATCH_REIMBURSECOUNID = "REIMBURSECOUNID";
		#endregion

		DataTable table = null;

		public MedicalmatchData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Protected, so code outside the serializer and subclasses creates instances only through
		/// the parameterless constructor.
		/// </summary>
		protected MedicalmatchData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_MEDICAL_MATCH");
			// Columns are added in the order of the constants, YILEISCAL at index 0 through
			// REIMBURSECOUNID at index 19. The order matters only to positional access such as
			// row[0].
			table.Columns.Add(T_MEDICAL_MATCH_YILEISCAL, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_SPECIALSCAL, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_BEDMONEY, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_PERSONTYPE, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_MEDICALDEPART, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_REBATETYPE, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_TATOLSTARTEMONEY, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_STARTEMONEY, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_CAPMONEY, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_STARTESCAL, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_REIMBURSESCAL, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_MATERIALSCAL, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_MEDICINESCAL, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_PREVIOUSPAYSCAL, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_LEASTREIMBURSE, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_CIVISERVANTSTARTEMONEY1, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_CIVISERVANTSCAL1, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_CIVISERVANTSCAL2, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_CIVISERVANTSTARTEMONEY2, typeof(string));
			table.Columns.Add(T_MEDICAL_MATCH_REIMBURSECOUNID, typeof(string));
			// Added after all twenty columns exist, so Tables["T_MEDICAL_MATCH"] returns the
			// complete schema.
			Tables.Add(table);
		}
	}
}
