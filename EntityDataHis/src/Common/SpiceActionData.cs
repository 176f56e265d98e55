/*
 * Builds a DataSet with one table, T_SPICEACTION, holding seven string columns keyed on ACTIONID.
 * The public constructor creates the schema through BuildDataTables. The serialization constructor
 * leaves table restoration to the base DataSet. Callers index cells by the constants declared at
 * the end of the class.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;

namespace EntityData.His.Common
{
	/// <summary>
	/// SpiceActionData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class SpiceActionData : DataSet
	{
		#region private variables


		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region constructor
		/// <summary>
		/// Only the base constructor runs here; it restores the table, and the private fields stay
		/// null.
		/// </summary>
		private SpiceActionData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public SpiceActionData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("T_SPICEACTION");
        
			// Every column is typed string, so values of other types are converted to text when
			// assigned.
			table.Columns.Add(T_SPICEACTION_ACTIONID, typeof(string));
			table.Columns.Add(T_SPICEACTION_SPICEACTION, typeof(string));
			table.Columns.Add(T_SPICEACTION_ITEMID, typeof(string));
			table.Columns.Add(T_SPICEACTION_CODENO, typeof(string));
			table.Columns.Add(T_SPICEACTION_SPELLNO, typeof(string));
			table.Columns.Add(T_SPICEACTION_CUSTOMNO, typeof(string));
			table.Columns.Add(T_SPICEACTION_STROKENO, typeof(string));
			
			list = new ArrayList();
			col = table.Columns[T_SPICEACTION_ACTIONID];
			list.Add(col);			
			// ACTIONID becomes unique and non-null; adding a row whose ACTIONID repeats an
			// existing one throws a constraint exception.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);



		}
		#endregion

		/// <summary>
		/// Each constant's value is the column name it stands for.
		/// </summary>
		public const string T_SPICEACTION_ACTIONID= "ACTIONID";
		public const string T_SPICEACTION_SPICEACTION= "SPICEACTION";
		public const string T_SPICEACTION_ITEMID= "ITEMID";
		public const string T_SPICEACTION_CODENO= "CODENO";
		public const string T_SPICEACTION_SPELLNO= "SPELLNO";
		public const string T_SPICEACTION_CUSTOMNO= "CUSTOMNO";
		public const string T_SPICEACTION_STROKENO= "STROKENO";
		public const string D_SUMMARY_INFO_CHARGEITEM = "CHARGEITEM";
	}
}
