/*
 * Builds a DataSet with one S_CONTRACTUNIT table of six string columns keyed on CONTRACTUNITID.
 * The constants supply the column names both to BuildDataTables and to the callers that read rows.
 * Deserialization uses the private constructor, which lets the base class restore the table.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	
	/// <summary>
	/// Data set for S_CONTRACTUNIT
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class ContractUnitData : DataSet
	{
		
		/// <summary>
		/// Column names. Changing a value changes the name of the column created below and breaks
		/// lookups that use the old text.
		/// </summary>
		public const string S_CONTRACTUNIT_CONTRACTUNITID            = "CONTRACTUNITID";           
		public const string S_CONTRACTUNIT_CONTRACTUNIT              = "CONTRACTUNIT";             
		public const string S_CONTRACTUNIT_CODENO                    = "CODENO";                   
		public const string S_CONTRACTUNIT_SPELLNO                   = "SPELLNO";                  
		public const string S_CONTRACTUNIT_CUSTOMNO                  = "CUSTOMNO";                 
		public const string S_CONTRACTUNIT_STROKENO                  = "STROKENO";                 

		#region Construction & Destruction
		private DataTable   table = null;
		private DataColumn  col   = null;
		private ArrayList   list  = null;

		/// <summary>
		/// Skips BuildDataTables because the base constructor already restores the tables, and a
		/// second S_CONTRACTUNIT would clash by name.
		/// </summary>
		private ContractUnitData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base(info, context)
		{
		}

		public ContractUnitData()
		{
			// Build the tables
			BuildDataTables();
		}
		#endregion
		
		/// <summary>
		/// Build all data tables
		/// </summary>
		private void BuildDataTables()
		{
			
			#region S_CONTRACTUNIT
			table = new DataTable("S_CONTRACTUNIT");
			table.Columns.Add(S_CONTRACTUNIT_CONTRACTUNITID             , typeof(string ));
			table.Columns.Add(S_CONTRACTUNIT_CONTRACTUNIT               , typeof(string ));
			table.Columns.Add(S_CONTRACTUNIT_CODENO                     , typeof(string ));
			table.Columns.Add(S_CONTRACTUNIT_SPELLNO                    , typeof(string ));
			table.Columns.Add(S_CONTRACTUNIT_CUSTOMNO                   , typeof(string ));
			table.Columns.Add(S_CONTRACTUNIT_STROKENO                   , typeof(string ));

			// Create constraints
			list = new ArrayList();
			// A one-column key: Rows.Find takes one id, each id may occur once, and a row with a
			// null CONTRACTUNITID is refused.
			col = table.Columns[S_CONTRACTUNIT_CONTRACTUNITID];           list.Add(col);
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            


			// Add the table to the dataset
			this.Tables.Add(table);
	
			#endregion

		}

	}

}
