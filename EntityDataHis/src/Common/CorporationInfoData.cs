/*
 * Creates a DataSet holding a T_CORPORATION_INFO table of four string columns with CORPID as its
 * primary key. The public constructor builds the schema, and the private one serves
 * deserialization, where the base class restores it.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	
	/// <summary>
	/// Data set for T_CORPORATION_INFO
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class CorporationInfoData : DataSet
	{
		
		public const string T_CORPORATION_INFO_CORPID                = "CORPID";                   
		public const string T_CORPORATION_INFO_SPELLNO               = "SPELLNO";                  
		public const string T_CORPORATION_INFO_CORPNAME              = "CORPNAME";                 
		public const string T_CORPORATION_INFO_CUSTOMNO              = "CUSTOMNO";                 

		#region Construction & Destruction
		/// <summary>
		/// Working references for BuildDataTables. list collects the key columns before they are
		/// copied into the array assigned to PrimaryKey.
		/// </summary>
		private DataTable   table = null;
		private DataColumn  col   = null;
		private ArrayList   list  = null;

		private CorporationInfoData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base(info, context)
		{
		}

		public CorporationInfoData()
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
			
			#region T_CORPORATION_INFO
			table = new DataTable("T_CORPORATION_INFO");
			table.Columns.Add(T_CORPORATION_INFO_CORPID                 , typeof(string ));
			table.Columns.Add(T_CORPORATION_INFO_SPELLNO                , typeof(string ));
			table.Columns.Add(T_CORPORATION_INFO_CORPNAME               , typeof(string ));
			table.Columns.Add(T_CORPORATION_INFO_CUSTOMNO               , typeof(string ));

			// Create constraints
			list = new ArrayList();
			// With CORPID as the key, adding a second row that carries an existing CORPID throws.
			// Rows.Find with a corp id returns the matching row, or null if there is none.
			col = table.Columns[T_CORPORATION_INFO_CORPID];               list.Add(col);
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            


			// Add the table to the dataset
			this.Tables.Add(table);
	
			#endregion

		}

	}

}
