/*
 * Defines an empty PER_PARAMETERS table of twelve columns, all text except the decimal
 * CONSULTVALUE and LOSSADDVALUE, built by the public constructor through BuildDataTables. The
 * serialization constructor does not call it, so the table field is null on that path and the
 * tables come from the DataSet base.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Performance
{
	/// <summary>
	/// Typed DataSet for the PER_PARAMETERS table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class ParametersData : DataSet
	{
		#region PER_PARAMETERS
		public const string PER_PARAMETERS_PARAMID = "PARAMID";
		public const string PER_PARAMETERS_PARAMNAME = "PARAMNAME";
		public const string PER_PARAMETERS_PARAMSTYPE = "PARAMSTYPE";
		public const string PER_PARAMETERS_CONSULTVALUE = "CONSULTVALUE";
		public const string PER_PARAMETERS_LOSSADDVALUE = "LOSSADDVALUE";
		public const string PER_PARAMETERS_PARAMVALUE = "PARAMVALUE";
		public const string PER_PARAMETERS_PARAMLEVEL = "PARAMLEVEL";
		/// <summary>
		/// SPELLNO, CUSTOMNO, STROKENO and CODENO have the same string values as the matching
		/// constants in EffectCheckData. Only the constant prefixes differ, so the same key reads
		/// either table.
		/// </summary>
		public const string PER_PARAMETERS_SPELLNO = "SPELLNO";
		public const string PER_PARAMETERS_CUSTOMNO = "CUSTOMNO";
		public const string PER_PARAMETERS_STROKENO = "STROKENO";
		public const string PER_PARAMETERS_CODENO = "CODENO";
		public const string PER_PARAMETERS_COMMENTARY = "COMMENTARY";
		#endregion

		DataTable table = null;

		public ParametersData()
		{
			BuildDataTables();
		}

		protected ParametersData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("PER_PARAMETERS");
			table.Columns.Add(PER_PARAMETERS_PARAMID, typeof(string));
			table.Columns.Add(PER_PARAMETERS_PARAMNAME, typeof(string));
			table.Columns.Add(PER_PARAMETERS_PARAMSTYPE, typeof(string));
			// CONSULTVALUE and LOSSADDVALUE are decimal while PARAMVALUE is text, so only the
			// first two turn input such as "5" into the number 5.
			table.Columns.Add(PER_PARAMETERS_CONSULTVALUE, typeof(decimal));
			table.Columns.Add(PER_PARAMETERS_LOSSADDVALUE, typeof(decimal));
			table.Columns.Add(PER_PARAMETERS_PARAMVALUE, typeof(string));
			table.Columns.Add(PER_PARAMETERS_PARAMLEVEL, typeof(string));
			table.Columns.Add(PER_PARAMETERS_SPELLNO, typeof(string));
			table.Columns.Add(PER_PARAMETERS_CUSTOMNO, typeof(string));
			table.Columns.Add(PER_PARAMETERS_STROKENO, typeof(string));
			table.Columns.Add(PER_PARAMETERS_CODENO, typeof(string));
			table.Columns.Add(PER_PARAMETERS_COMMENTARY, typeof(string));
			Tables.Add(table);
		}
	}
}
