/*
 * Creates an empty DataSet holding one table, D_UNITE_CHARGE, with eleven columns addressed
 * through the name constants. The public constructor builds the schema. The protected
 * serialization constructor lets the base DataSet restore the tables from serialized data and does
 * not call BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the D_UNITE_CHARGE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class UniteChargeData : DataSet
	{
		#region D_UNITE_CHARGE
		public const string D_UNITE_CHARGE_UNITECODE = "UNITECODE";
		public const string D_UNITE_CHARGE_SPELLNO = "SPELLNO";
		public const string D_UNITE_CHARGE_CUSTOMNO = "CUSTOMNO";
		public const string D_UNITE_CHARGE_UNITENAME = "UNITENAME";
		public const string D_UNITE_CHARGE_OWNERID = "OWNERID";
		public const string D_UNITE_CHARGE_AMOUNT = "AMOUNT";
		public const string D_UNITE_CHARGE_STROKENO = "STROKENO";
		public const string D_UNITE_CHARGE_CODENO = "CODENO";
		public const string D_UNITE_CHARGE_USINGSUBSYS = "USINGSUBSYS";
		public const string D_UNITE_CHARGE_UNITETYPE = "UNITETYPE";
		public const string D_UNITE_CHARGE_EXECOFFICEID = "EXECOFFICEID";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this, so it stays null for a deserialized instance.
		/// </summary>
		DataTable table = null;

		public UniteChargeData()
		{
			BuildDataTables();
		}

		protected UniteChargeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Each column name must be unique within the table; a duplicate constant value here would
		/// throw while the table is being built.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("D_UNITE_CHARGE");
			table.Columns.Add(D_UNITE_CHARGE_UNITECODE, typeof(string));
			table.Columns.Add(D_UNITE_CHARGE_SPELLNO, typeof(string));
			table.Columns.Add(D_UNITE_CHARGE_CUSTOMNO, typeof(string));
			table.Columns.Add(D_UNITE_CHARGE_UNITENAME, typeof(string));
			table.Columns.Add(D_UNITE_CHARGE_OWNERID, typeof(string));
			// AMOUNT is the one decimal column. A row value that cannot convert to decimal fails
			// when set, and an unassigned value stays DBNull.
			table.Columns.Add(D_UNITE_CHARGE_AMOUNT, typeof(decimal));
			table.Columns.Add(D_UNITE_CHARGE_STROKENO, typeof(string));
			table.Columns.Add(D_UNITE_CHARGE_CODENO, typeof(string));
			table.Columns.Add(D_UNITE_CHARGE_USINGSUBSYS, typeof(string));
			table.Columns.Add(D_UNITE_CHARGE_UNITETYPE, typeof(string));
			table.Columns.Add(D_UNITE_CHARGE_EXECOFFICEID, typeof(string));
			Tables.Add(table);
		}
	}
}
