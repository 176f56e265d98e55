/*
 * Builds a serializable DataSet with one empty table, PRS_DESINFECTIONEFFECT, of six string
 * columns named by the constants below. The public constructor runs BuildDataTables, which creates
 * the columns in the order of those constants and adds the table to the set. The private
 * constructor lets deserialization restore the schema from the serialized data.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace EntityData.His.ProvideService
{
	#region DataSet
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")] 
	public class PrsDesinfectioneFfectData : DataSet
	{
		#region Constant

		public const string PRS_DESINFECTIONEFFECT_EFFECTID="EFFECTID";
		public const string PRS_DESINFECTIONEFFECT_EFFECT="EFFECT";
		public const string PRS_DESINFECTIONEFFECT_CODENO="CODENO";
		public const string PRS_DESINFECTIONEFFECT_SPELLNO="SPELLNO";
		public const string PRS_DESINFECTIONEFFECT_STROKENO="STROKENO";
		public const string PRS_DESINFECTIONEFFECT_CUSTOMNO="CUSTOMNO";
		
		#endregion

		#region Variable

		/// <summary>
		/// These working fields are filled only by BuildDataTables and stay null after
		/// deserialization.
		/// </summary>
		private DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		#endregion

		#region Contructor

		/// <summary>
		/// This constructor is for deserialization only. BuildDataTables is skipped because the
		/// restored data already holds the table.
		/// </summary>
		private PrsDesinfectioneFfectData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		public PrsDesinfectioneFfectData()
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
			table = new DataTable("PRS_DESINFECTIONEFFECT");
			// All six columns are strings, so codes such as CODENO and SPELLNO compare as text:
			// "10" sorts before "9".
			table.Columns.Add(PrsDesinfectioneFfectData.PRS_DESINFECTIONEFFECT_EFFECTID, typeof(System.String));
			table.Columns.Add(PrsDesinfectioneFfectData.PRS_DESINFECTIONEFFECT_EFFECT, typeof(System.String));
			table.Columns.Add(PrsDesinfectioneFfectData.PRS_DESINFECTIONEFFECT_CODENO, typeof(System.String));
			table.Columns.Add(PrsDesinfectioneFfectData.PRS_DESINFECTIONEFFECT_SPELLNO, typeof(System.String));
			table.Columns.Add(PrsDesinfectioneFfectData.PRS_DESINFECTIONEFFECT_STROKENO, typeof(System.String));
			table.Columns.Add(PrsDesinfectioneFfectData.PRS_DESINFECTIONEFFECT_CUSTOMNO, typeof(System.String));
		
			list = new ArrayList();
			col = table.Columns[PrsDesinfectioneFfectData.PRS_DESINFECTIONEFFECT_EFFECTID];

			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

			this.Tables.Add(table);

		}

		#endregion

	}
	#endregion
}
