/*
 * Builds an empty in-memory O_EFFECTCHECK table with six text columns, which callers fill and read
 * through the constants below. The public constructor builds the schema, while the serialization
 * constructor leaves the tables to what the DataSet base restores.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Operation
{
	/// <summary>
	/// Typed DataSet for the O_EFFECTCHECK table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class EffectCheckData : DataSet
	{
		#region O_EFFECTCHECK
		/// <summary>
		/// Being const, each name is copied into calling assemblies at compile time, so a changed
		/// value needs those callers rebuilt.
		/// </summary>
		public const string O_EFFECTCHECK_EFFECT = "EFFECT";
		public const string O_EFFECTCHECK_EFFECTCHECKID = "EFFECTCHECKID";
		public const string O_EFFECTCHECK_CODENO = "CODENO";
		public const string O_EFFECTCHECK_SPELLNO = "SPELLNO";
		public const string O_EFFECTCHECK_STROKENO = "STROKENO";
		public const string O_EFFECTCHECK_CUSTOMNO = "CUSTOMNO";
		#endregion

		DataTable table = null;

		public EffectCheckData()
		{
			BuildDataTables();
		}

		protected EffectCheckData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Called only from the public constructor, so the set holds exactly one table. Columns get
		/// ordinals in Add order, with EFFECT at 0 and CUSTOMNO at 5.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("O_EFFECTCHECK");
			table.Columns.Add(O_EFFECTCHECK_EFFECT, typeof(string));
			table.Columns.Add(O_EFFECTCHECK_EFFECTCHECKID, typeof(string));
			table.Columns.Add(O_EFFECTCHECK_CODENO, typeof(string));
			table.Columns.Add(O_EFFECTCHECK_SPELLNO, typeof(string));
			table.Columns.Add(O_EFFECTCHECK_STROKENO, typeof(string));
			table.Columns.Add(O_EFFECTCHECK_CUSTOMNO, typeof(string));
			Tables.Add(table);
		}
	}
}
