/*
 * Gives a serializable DataSet with one T_OPERATOR table of twenty-two columns, each named by a
 * constant so that data-access code and screens share one spelling. The public constructor runs
 * BuildDataTables once to create the columns and add the table. The deserializing constructor
 * skips this and takes the table back from the serialized form. Every column is a string except
 * REGISTERTYPEID, which is int. No primary key or constraint is set, so rows with duplicate
 * OPERATORID values are accepted.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_OPERATOR table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OperatorData : DataSet
	{
		#region T_OPERATOR
		/// <summary>
		/// Each constant's value is the actual column name in the built table. Changing a value
		/// renames the column, so code that indexes rows by the old literal would no longer find
		/// it.
		/// </summary>
		public const string T_OPERATOR_OPERATORNAME = "OPERATORNAME";
		public const string T_OPERATOR_APPLYPERSONNAME = "APPLYPERSONNAME";
		public const string T_OPERATOR_OPERATORID = "OPERATORID";
		public const string T_OPERATOR_USERID = "USERID";
		public const string T_OPERATOR_REGISTERCLASS = "REGISTERCLASS";
		public const string T_OPERATOR_REGISTERTYPEID = "REGISTERTYPEID";
		public const string T_OPERATOR_OFFICEID = "OFFICEID";
		public const string T_OPERATOR_OFFICE = "OFFICE";
		public const string T_OPERATOR_ACCEPTMSGTYPE = "ACCEPTMSGTYPE";
		public const string T_OPERATOR_CANCHINESEMED = "CANCHINESEMED";
		public const string T_OPERATOR_CANMATERIAL = "CANMATERIAL";
		public const string T_OPERATOR_CANPATENTMED = "CANPATENTMED";
		public const string T_OPERATOR_CANWESTMED = "CANWESTMED";
		public const string T_OPERATOR_CHINESEMEDSTORE = "CHINESEMEDSTORE";
		public const string T_OPERATOR_CODENO = "CODENO";
		public const string T_OPERATOR_MATERIALSTORE = "MATERIALSTORE";
		public const string T_OPERATOR_PASSWORD = "PASSWORD";
		public const string T_OPERATOR_PATENTMEDSTORE = "PATENTMEDSTORE";
		public const string T_OPERATOR_PURVIEWITEM = "PURVIEWITEM";
		public const string T_OPERATOR_ROLEID = "ROLEID";
		public const string T_OPERATOR_WESTMEDSTORE = "WESTMEDSTORE";
		public const string T_OPERATOR_PATIENTNAME = "PATIENTNAME";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field. Code outside the class reaches the table
		/// through Tables["T_OPERATOR"].
		/// </summary>
		DataTable table = null;

		public OperatorData()
		{
			BuildDataTables();
		}

		protected OperatorData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_OPERATOR");
			// Columns are added in declared order, so OPERATORNAME is ordinal 0 and PATIENTNAME is
			// ordinal 21.
			table.Columns.Add(T_OPERATOR_OPERATORNAME, typeof(string));
			table.Columns.Add(T_OPERATOR_APPLYPERSONNAME, typeof(string));
			table.Columns.Add(T_OPERATOR_OPERATORID, typeof(string));
			table.Columns.Add(T_OPERATOR_USERID, typeof(string));
			table.Columns.Add(T_OPERATOR_REGISTERCLASS, typeof(string));
			// REGISTERTYPEID is the only int column here, matching the int REGISTERTYPEID column
			// that RegisterTypeData builds.
			table.Columns.Add(T_OPERATOR_REGISTERTYPEID, typeof(int));
			table.Columns.Add(T_OPERATOR_OFFICEID, typeof(string));
			table.Columns.Add(T_OPERATOR_OFFICE, typeof(string));
			table.Columns.Add(T_OPERATOR_ACCEPTMSGTYPE, typeof(string));
			table.Columns.Add(T_OPERATOR_CANCHINESEMED, typeof(string));
			table.Columns.Add(T_OPERATOR_CANMATERIAL, typeof(string));
			table.Columns.Add(T_OPERATOR_CANPATENTMED, typeof(string));
			table.Columns.Add(T_OPERATOR_CANWESTMED, typeof(string));
			table.Columns.Add(T_OPERATOR_CHINESEMEDSTORE, typeof(string));
			table.Columns.Add(T_OPERATOR_CODENO, typeof(string));
			table.Columns.Add(T_OPERATOR_MATERIALSTORE, typeof(string));
			table.Columns.Add(T_OPERATOR_PASSWORD, typeof(string));
			table.Columns.Add(T_OPERATOR_PATENTMEDSTORE, typeof(string));
			table.Columns.Add(T_OPERATOR_PURVIEWITEM, typeof(string));
			table.Columns.Add(T_OPERATOR_ROLEID, typeof(string));
			table.Columns.Add(T_OPERATOR_WESTMEDSTORE, typeof(string));
			table.Columns.Add(T_OPERATOR_PATIENTNAME, typeof(string));
			Tables.Add(table);
		}
	}
}
