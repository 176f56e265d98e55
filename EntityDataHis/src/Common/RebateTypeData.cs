/*
 * Builds a serializable DataSet with one T_REBATETYPE table of twenty-seven columns, each named by
 * a public constant, to carry rows between data access and callers. BuildDataTables runs only from
 * the public constructor. It adds every column as a string and then registers the table, so even
 * columns such as MEDPAYLIMITATION or SPECIALBALANCESCALE are not typed as numbers. The
 * deserializing constructor adds nothing and relies on the DataSet base to restore the table. No
 * primary key is set, so Rows.Find cannot be used and duplicate REBATEID values are allowed.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_REBATETYPE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class RebateTypeData : DataSet
	{
		#region T_REBATETYPE
		public const string T_REBATETYPE_CUSTOMNO = "CUSTOMNO";
		public const string T_REBATETYPE_CODENO = "CODENO";
		/// <summary>
		/// The name is spelled CHARGKINDID. Index rows with this constant rather than retyping the
		/// literal.
		/// </summary>
		public const string T_REBATETYPE_CHARGKINDID = "CHARGKINDID";
		public const string T_REBATETYPE_REBATENAME = "REBATENAME";
		public const string T_REBATETYPE_REBATEID = "REBATEID";
		public const string T_REBATETYPE_BEDFEESTANDARD = "BEDFEESTANDARD";
		public const string T_REBATETYPE_SPELLNO = "SPELLNO";
		public const string T_REBATETYPE_AUDITING = "AUDITING";
		public const string T_REBATETYPE_APPLYAREA = "APPLYAREA";
		public const string T_REBATETYPE_REBATEAREA = "REBATEAREA";
		/// <summary>
		/// Because these scale and limit values are strings, they sort and compare as text: "10"
		/// orders before "9" in a DataView sort. Convert them before comparing them as numbers.
		/// </summary>
		public const string T_REBATETYPE_SPECIALBALANCESCALE = "SPECIALBALANCESCALE";
		public const string T_REBATETYPE_PUBPERSONSCALE = "PUBPERSONSCALE";
		public const string T_REBATETYPE_MEDPAYLIMITATION = "MEDPAYLIMITATION";
		public const string T_REBATETYPE_BEDFEEASSISTANCE = "BEDFEEASSISTANCE";
		public const string T_REBATETYPE_EXCESSASSISTANCE = "EXCESSASSISTANCE";
		public const string T_REBATETYPE_OWN = "OWN";
		public const string T_REBATETYPE_SUPPLEMENTLIMITMONEY = "SUPPLEMENTLIMITMONEY";
		public const string T_REBATETYPE_SUPPLEMENTSELFSCALE = "SUPPLEMENTSELFSCALE";
		/// <summary>
		/// The _CFG and _PTH columns are also plain strings, and nothing in this class reads or
		/// checks their content.
		/// </summary>
		public const string T_REBATETYPE_STARTMONEY_CFG = "STARTMONEY_CFG";
		public const string T_REBATETYPE_PHASEINFO_CFG = "PHASEINFO_CFG";
		public const string T_REBATETYPE_SUPPLEMENT_CFG = "SUPPLEMENT_CFG";
		public const string T_REBATETYPE_YILEECHDOM_CFG = "YILEECHDOM_CFG";
		public const string T_REBATETYPE_BALANCESINGLE_PTH = "BALANCESINGLE_PTH";
		public const string T_REBATETYPE_BALANCEACCOUNT_PTH = "BALANCEACCOUNT_PTH";
		public const string T_REBATETYPE_SPECIALACCOUNT_PTH = "SPECIALACCOUNT_PTH";
		public const string T_REBATETYPE_SINGLEACCOUNT_PTH = "SINGLEACCOUNT_PTH";
		public const string T_REBATETYPE_BALANCESERVANT_PTH = "BALANCESERVANT_PTH";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field. Code outside the class reaches the table
		/// through Tables["T_REBATETYPE"].
		/// </summary>
		DataTable table = null;

		public RebateTypeData()
		{
			BuildDataTables();
		}

		protected RebateTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_REBATETYPE");
			// Columns go in declared order, so CUSTOMNO is ordinal 0 and BALANCESERVANT_PTH is
			// ordinal 26.
			table.Columns.Add(T_REBATETYPE_CUSTOMNO, typeof(string));
			table.Columns.Add(T_REBATETYPE_CODENO, typeof(string));
			table.Columns.Add(T_REBATETYPE_CHARGKINDID, typeof(string));
			table.Columns.Add(T_REBATETYPE_REBATENAME, typeof(string));
			table.Columns.Add(T_REBATETYPE_REBATEID, typeof(string));
			table.Columns.Add(T_REBATETYPE_BEDFEESTANDARD, typeof(string));
			table.Columns.Add(T_REBATETYPE_SPELLNO, typeof(string));
			table.Columns.Add(T_REBATETYPE_AUDITING, typeof(string));
			table.Columns.Add(T_REBATETYPE_APPLYAREA, typeof(string));
			table.Columns.Add(T_REBATETYPE_REBATEAREA, typeof(string));
			table.Columns.Add(T_REBATETYPE_SPECIALBALANCESCALE, typeof(string));
			table.Columns.Add(T_REBATETYPE_PUBPERSONSCALE, typeof(string));
			table.Columns.Add(T_REBATETYPE_MEDPAYLIMITATION, typeof(string));
			table.Columns.Add(T_REBATETYPE_BEDFEEASSISTANCE, typeof(string));
			table.Columns.Add(T_REBATETYPE_EXCESSASSISTANCE, typeof(string));
			table.Columns.Add(T_REBATETYPE_OWN, typeof(string));
			table.Columns.Add(T_REBATETYPE_SUPPLEMENTLIMITMONEY, typeof(string));
			table.Columns.Add(T_REBATETYPE_SUPPLEMENTSELFSCALE, typeof(string));
			table.Columns.Add(T_REBATETYPE_STARTMONEY_CFG, typeof(string));
			table.Columns.Add(T_REBATETYPE_PHASEINFO_CFG, typeof(string));
			table.Columns.Add(T_REBATETYPE_SUPPLEMENT_CFG, typeof(string));
			table.Columns.Add(T_REBATETYPE_YILEECHDOM_CFG, typeof(string));
			table.Columns.Add(T_REBATETYPE_BALANCESINGLE_PTH, typeof(string));
			table.Columns.Add(T_REBATETYPE_BALANCEACCOUNT_PTH, typeof(string));
			table.Columns.Add(T_REBATETYPE_SPECIALACCOUNT_PTH, typeof(string));
			table.Columns.Add(T_REBATETYPE_SINGLEACCOUNT_PTH, typeof(string));
			table.Columns.Add(T_REBATETYPE_BALANCESERVANT_PTH, typeof(string));
			Tables.Add(table);
		}
	}
}
