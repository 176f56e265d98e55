using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_CODEX table, with the columns that CodexMainDAO writes.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class CodexMainData : DataSet
	{
		#region T_CODEX
		public const string T_CODEX_LEECHDOMNO = "LEECHDOMNO";
		public const string T_CODEX_CURRENCYNAME = "CURRENCYNAME";
		public const string T_CODEX_LEECHDOMCHEMNAME = "LEECHDOMCHEMNAME";
		public const string T_CODEX_SPELLNO = "SPELLNO";
		public const string T_CODEX_ALIASNO = "ALIASNO";
		public const string T_CODEX_CUSTOMNO = "CUSTOMNO";
		public const string T_CODEX_STROKENO = "STROKENO";
		public const string T_CODEX_LEECHDOMCLASS = "LEECHDOMCLASS";
		public const string T_CODEX_LEECHDOMUSE = "LEECHDOMUSE";
		public const string T_CODEX_LEECHDOMALIAS = "LEECHDOMALIAS";
		public const string T_CODEX_CHARACTER = "CHARACTER";
		public const string T_CODEX_FUNCTIONSORT = "FUNCTIONSORT";
		public const string T_CODEX_DRUGTRUTHACTION = "DRUGTRUTHACTION";
		public const string T_CODEX_FITDISEASE = "FITDISEASE";
		public const string T_CODEX_TABU = "TABU";
		public const string T_CODEX_ADVERT = "ADVERT";
		public const string T_CODEX_RECIPROCITY = "RECIPROCITY";
		public const string T_CODEX_BADNESSFEEDBACK = "BADNESSFEEDBACK";
		public const string T_CODEX_RECIPEHEADSHIP = "RECIPEHEADSHIP";
		public const string T_CODEX_DOSAGETYPE = "DOSAGETYPE";
		public const string T_CODEX_TOXICITY = "TOXICITY";
		public const string T_CODEX_EXPLAIN = "EXPLAIN";
		public const string T_CODEX_ARCHIVESTIME = "ARCHIVESTIME";
		public const string T_CODEX_STOPTIME = "STOPTIME";
		public const string T_CODEX_STORAGE = "STORAGE";
		public const string T_CODEX_MANAGETYPE = "MANAGETYPE";
		#endregion

		DataTable table = null;

		public CodexMainData()
		{
			BuildDataTables();
		}

		protected CodexMainData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_CODEX");
			table.Columns.Add(T_CODEX_LEECHDOMNO, typeof(string));
			table.Columns.Add(T_CODEX_CURRENCYNAME, typeof(string));
			table.Columns.Add(T_CODEX_LEECHDOMCHEMNAME, typeof(string));
			table.Columns.Add(T_CODEX_SPELLNO, typeof(string));
			table.Columns.Add(T_CODEX_ALIASNO, typeof(string));
			table.Columns.Add(T_CODEX_CUSTOMNO, typeof(string));
			table.Columns.Add(T_CODEX_STROKENO, typeof(string));
			table.Columns.Add(T_CODEX_LEECHDOMCLASS, typeof(string));
			table.Columns.Add(T_CODEX_LEECHDOMUSE, typeof(string));
			table.Columns.Add(T_CODEX_LEECHDOMALIAS, typeof(string));
			table.Columns.Add(T_CODEX_CHARACTER, typeof(string));
			table.Columns.Add(T_CODEX_FUNCTIONSORT, typeof(string));
			table.Columns.Add(T_CODEX_DRUGTRUTHACTION, typeof(string));
			table.Columns.Add(T_CODEX_FITDISEASE, typeof(string));
			table.Columns.Add(T_CODEX_TABU, typeof(string));
			table.Columns.Add(T_CODEX_ADVERT, typeof(string));
			table.Columns.Add(T_CODEX_RECIPROCITY, typeof(string));
			table.Columns.Add(T_CODEX_BADNESSFEEDBACK, typeof(string));
			table.Columns.Add(T_CODEX_RECIPEHEADSHIP, typeof(string));
			table.Columns.Add(T_CODEX_DOSAGETYPE, typeof(string));
			table.Columns.Add(T_CODEX_TOXICITY, typeof(string));
			table.Columns.Add(T_CODEX_EXPLAIN, typeof(string));
			table.Columns.Add(T_CODEX_ARCHIVESTIME, typeof(DateTime));
			table.Columns.Add(T_CODEX_STOPTIME, typeof(DateTime));
			table.Columns.Add(T_CODEX_STORAGE, typeof(string));
			table.Columns.Add(T_CODEX_MANAGETYPE, typeof(string));
			Tables.Add(table);
		}
	}
}
