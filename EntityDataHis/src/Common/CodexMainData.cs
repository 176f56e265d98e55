/*
 * Builds an in-memory DataSet with one empty table, T_CODEX, defined by 56 typed columns whose
 * names come from the public constants. The parameterless constructor calls BuildDataTables to
 * create the columns and add the table to Tables, while the serialization constructor hands the
 * serialized data to the DataSet base and builds nothing itself. Most columns are string; the
 * retail, buy and wholesale prices are decimal, CHANGERATIO is int, and ARCHIVESTIME and STOPTIME
 * are DateTime, which fixes what each cell accepts and returns.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_CODEX table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class CodexMainData : DataSet
	{
		#region T_CODEX
		/// <summary>
		/// The constants are the bare column names; the T_CODEX prefix lives only in the C#
		/// identifier, so DataRow indexing uses names such as LEECHDOMNO.
		/// </summary>
		public const string T_CODEX_LEECHDOMCLASS = "LEECHDOMCLASS";
		public const string T_CODEX_LEECHDOMNO = "LEECHDOMNO";
		public const string T_CODEX_CHARGEITEM = "CHARGEITEM";
		public const string T_CODEX_UNIT = "UNIT";
		public const string T_CODEX_SUMMARY = "SUMMARY";
		public const string T_CODEX_ITEMID = "ITEMID";
		public const string T_CODEX_CURRENCYNAME = "CURRENCYNAME";
		public const string T_CODEX_MEDICAREPRICEFIXING = "MEDICAREPRICEFIXING";
		public const string T_CODEX_DOSAGETYPE = "DOSAGETYPE";
		public const string T_CODEX_LEECHDOMALIAS = "LEECHDOMALIAS";
		public const string T_CODEX_TOXICITY = "TOXICITY";
		public const string T_CODEX_RETAILPRICE = "RETAILPRICE";
		public const string T_CODEX_SPECS = "SPECS";
		public const string T_CODEX_LEECHDOMNAME = "LEECHDOMNAME";
		public const string T_CODEX_PRODUCTAREA = "PRODUCTAREA";
		public const string T_CODEX_OUTPATIENTUNIT = "OUTPATIENTUNIT";
		public const string T_CODEX_INHOSPITALUNIT = "INHOSPITALUNIT";
		public const string T_CODEX_ANTIBACTERIALLEVEL = "ANTIBACTERIALLEVEL";
		public const string T_CODEX_SPELLNO = "SPELLNO";
		public const string T_CODEX_CHANGERATIO = "CHANGERATIO";
		public const string T_CODEX_LEECHDOMUSE = "LEECHDOMUSE";
		public const string T_CODEX_STROKENO = "STROKENO";
		public const string T_CODEX_CUSTOMNO = "CUSTOMNO";
		public const string T_CODEX_RECIPROCITY = "RECIPROCITY";
		public const string T_CODEX_ALIASNO = "ALIASNO";
		public const string T_CODEX_MANAGETYPE = "MANAGETYPE";
		public const string T_CODEX_PACK = "PACK";
		public const string T_CODEX_BUYPRICE = "BUYPRICE";
		public const string T_CODEX_WHOLESALEPRICE = "WHOLESALEPRICE";
		public const string T_CODEX_DOSAGEUNIT = "DOSAGEUNIT";
		public const string T_CODEX_SPEC = "SPEC";
		public const string T_CODEX_MEDICARETYPE = "MEDICARETYPE";
		public const string T_CODEX_EXECTYPE = "EXECTYPE";
		public const string T_CODEX_LEECHDOMCHEMNAME = "LEECHDOMCHEMNAME";
		public const string T_CODEX_STORAGE = "STORAGE";
		public const string T_CODEX_CHARACTER = "CHARACTER";
		public const string T_CODEX_FUNCTIONSORT = "FUNCTIONSORT";
		public const string T_CODEX_DRUGTRUTHACTION = "DRUGTRUTHACTION";
		public const string T_CODEX_FITDISEASE = "FITDISEASE";
		public const string T_CODEX_TABU = "TABU";
		public const string T_CODEX_ADVERT = "ADVERT";
		public const string T_CODEX_BADNESSFEEDBACK = "BADNESSFEEDBACK";
		public const string T_CODEX_RECIPEHEADSHIP = "RECIPEHEADSHIP";
		public const string T_CODEX_EXPLAIN = "EXPLAIN";
		public const string T_CODEX_ARCHIVESTIME = "ARCHIVESTIME";
		public const string T_CODEX_STOPTIME = "STOPTIME";
		public const string T_CODEX_SHARE = "SHARE";
		public const string T_CODEX_MEDORDTYPE = "MEDORDTYPE";
		public const string T_CODEX_MEDORDNAME = "MEDORDNAME";
		public const string T_CODEX_MEDORDID = "MEDORDID";
		public const string T_CODEX_NMEDICARETYPE = "NMEDICARETYPE";
		public const string T_CODEX_CODENO = "CODENO";
		public const string T_CODEX_GMP = "GMP";
		public const string T_CODEX_WORTH = "WORTH";
		public const string T_CODEX_SOURCE = "SOURCE";
		public const string T_CODEX_BID = "BID";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables, so it remains null in an instance created through the
		/// serialization constructor.
		/// </summary>
		DataTable table = null;

		public CodexMainData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Deserialization path: the tables come back from the serialized data through the base
		/// constructor, and BuildDataTables is skipped so T_CODEX is not added twice.
		/// </summary>
		protected CodexMainData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Adds columns in the order of the constants, giving LEECHDOMCLASS ordinal 0 and BID
		/// ordinal 55, then registers the table under the name T_CODEX.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("T_CODEX");
			table.Columns.Add(T_CODEX_LEECHDOMCLASS, typeof(string));
			table.Columns.Add(T_CODEX_LEECHDOMNO, typeof(string));
			table.Columns.Add(T_CODEX_CHARGEITEM, typeof(string));
			table.Columns.Add(T_CODEX_UNIT, typeof(string));
			table.Columns.Add(T_CODEX_SUMMARY, typeof(string));
			table.Columns.Add(T_CODEX_ITEMID, typeof(string));
			table.Columns.Add(T_CODEX_CURRENCYNAME, typeof(string));
			// MEDICAREPRICEFIXING is string here, while ChargeItemData types the column of the
			// same name as decimal, so code moving values between the two sets has to convert
			// them.
			table.Columns.Add(T_CODEX_MEDICAREPRICEFIXING, typeof(string));
			table.Columns.Add(T_CODEX_DOSAGETYPE, typeof(string));
			table.Columns.Add(T_CODEX_LEECHDOMALIAS, typeof(string));
			table.Columns.Add(T_CODEX_TOXICITY, typeof(string));
			// RETAILPRICE, BUYPRICE and WHOLESALEPRICE are decimal columns; a value that cannot be
			// converted to decimal is rejected with an exception when it is assigned to a row.
			table.Columns.Add(T_CODEX_RETAILPRICE, typeof(decimal));
			table.Columns.Add(T_CODEX_SPECS, typeof(string));
			table.Columns.Add(T_CODEX_LEECHDOMNAME, typeof(string));
			table.Columns.Add(T_CODEX_PRODUCTAREA, typeof(string));
			table.Columns.Add(T_CODEX_OUTPATIENTUNIT, typeof(string));
			table.Columns.Add(T_CODEX_INHOSPITALUNIT, typeof(string));
			table.Columns.Add(T_CODEX_ANTIBACTERIALLEVEL, typeof(string));
			table.Columns.Add(T_CODEX_SPELLNO, typeof(string));
			// CHANGERATIO is int; an unassigned cell reads as DBNull.Value, so callers check for
			// that before casting.
			table.Columns.Add(T_CODEX_CHANGERATIO, typeof(int));
			table.Columns.Add(T_CODEX_LEECHDOMUSE, typeof(string));
			table.Columns.Add(T_CODEX_STROKENO, typeof(string));
			table.Columns.Add(T_CODEX_CUSTOMNO, typeof(string));
			table.Columns.Add(T_CODEX_RECIPROCITY, typeof(string));
			table.Columns.Add(T_CODEX_ALIASNO, typeof(string));
			table.Columns.Add(T_CODEX_MANAGETYPE, typeof(string));
			table.Columns.Add(T_CODEX_PACK, typeof(string));
			table.Columns.Add(T_CODEX_BUYPRICE, typeof(decimal));
			table.Columns.Add(T_CODEX_WHOLESALEPRICE, typeof(decimal));
			table.Columns.Add(T_CODEX_DOSAGEUNIT, typeof(string));
			table.Columns.Add(T_CODEX_SPEC, typeof(string));
			table.Columns.Add(T_CODEX_MEDICARETYPE, typeof(string));
			table.Columns.Add(T_CODEX_EXECTYPE, typeof(string));
			table.Columns.Add(T_CODEX_LEECHDOMCHEMNAME, typeof(string));
			table.Columns.Add(T_CODEX_STORAGE, typeof(string));
			table.Columns.Add(T_CODEX_CHARACTER, typeof(string));
			table.Columns.Add(T_CODEX_FUNCTIONSORT, typeof(string));
			table.Columns.Add(T_CODEX_DRUGTRUTHACTION, typeof(string));
			table.Columns.Add(T_CODEX_FITDISEASE, typeof(string));
			table.Columns.Add(T_CODEX_TABU, typeof(string));
			table.Columns.Add(T_CODEX_ADVERT, typeof(string));
			table.Columns.Add(T_CODEX_BADNESSFEEDBACK, typeof(string));
			table.Columns.Add(T_CODEX_RECIPEHEADSHIP, typeof(string));
			table.Columns.Add(T_CODEX_EXPLAIN, typeof(string));
			// ARCHIVESTIME and STOPTIME are DateTime columns; every column added after them is
			// string.
			table.Columns.Add(T_CODEX_ARCHIVESTIME, typeof(DateTime));
			table.Columns.Add(T_CODEX_STOPTIME, typeof(DateTime));
			table.Columns.Add(T_CODEX_SHARE, typeof(string));
			table.Columns.Add(T_CODEX_MEDORDTYPE, typeof(string));
			table.Columns.Add(T_CODEX_MEDORDNAME, typeof(string));
			table.Columns.Add(T_CODEX_MEDORDID, typeof(string));
			table.Columns.Add(T_CODEX_NMEDICARETYPE, typeof(string));
			table.Columns.Add(T_CODEX_CODENO, typeof(string));
			table.Columns.Add(T_CODEX_GMP, typeof(string));
			table.Columns.Add(T_CODEX_WORTH, typeof(string));
			table.Columns.Add(T_CODEX_SOURCE, typeof(string));
			table.Columns.Add(T_CODEX_BID, typeof(string));
			Tables.Add(table);
		}
	}
}
