/*
 * Defines a DataSet whose constructor creates one T_DIAGNOSE table of ten string columns keyed on
 * CODENO. The constants give every column name, and callers use them to read and write fields. The
 * private constructor serves deserialization, where the base class restores the table in place of
 * BuildDataTables.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;

namespace EntityData.His.ClinicDoctor
{
	
	/// <summary>
	/// Data set for T_DIAGNOSE
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class T_DIAGNOSEData : DataSet
	{
		
		/// <summary>
		/// Each constant's value is the exact column name created below, so a lookup by any name
		/// outside this list finds no column.
		/// </summary>
		public const string T_DIAGNOSE_CODENO                        = "CODENO";                   
		public const string T_DIAGNOSE_SPELLNO                       = "SPELLNO";                  
		public const string T_DIAGNOSE_STROKENO                      = "STROKENO";                 
		public const string T_DIAGNOSE_CUSTOMNO                      = "CUSTOMNO";                 
		public const string T_DIAGNOSE_SICKNESSNAME                  = "SICKNESSNAME";             
		public const string T_DIAGNOSE_OFFICETYPE                    = "OFFICETYPE";               
		public const string T_DIAGNOSE_ICD                           = "ICD";                      
		public const string T_DIAGNOSE_OFFICE                        = "OFFICE";                   
		public const string T_DIAGNOSE_CONTAGION                     = "CONTAGION";                
		public const string T_DIAGNOSE_SPECIAL                       = "SPECIAL";                  

		#region Construction & Destruction
		/// <summary>
		/// Working references used during BuildDataTables. Nothing in this class reads them after
		/// construction.
		/// </summary>
		private DataTable   table = null;
		private DataColumn  col   = null;
		private ArrayList   list  = null;

		/// <summary>
		/// The base constructor rebuilds the tables from the serialized state. BuildDataTables is
		/// skipped here so that T_DIAGNOSE is not added twice.
		/// </summary>
		private T_DIAGNOSEData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base(info, context)
		{
		}

		public T_DIAGNOSEData()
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
			
			#region T_DIAGNOSE
			table = new DataTable("T_DIAGNOSE");
			table.Columns.Add(T_DIAGNOSE_CODENO                         , typeof(string ));
			table.Columns.Add(T_DIAGNOSE_SPELLNO                        , typeof(string ));
			table.Columns.Add(T_DIAGNOSE_STROKENO                       , typeof(string ));
			table.Columns.Add(T_DIAGNOSE_CUSTOMNO                       , typeof(string ));
			table.Columns.Add(T_DIAGNOSE_SICKNESSNAME                   , typeof(string ));
			table.Columns.Add(T_DIAGNOSE_OFFICETYPE                     , typeof(string ));
			table.Columns.Add(T_DIAGNOSE_ICD                            , typeof(string ));
			table.Columns.Add(T_DIAGNOSE_OFFICE                         , typeof(string ));
			table.Columns.Add(T_DIAGNOSE_CONTAGION                      , typeof(string ));
			table.Columns.Add(T_DIAGNOSE_SPECIAL                        , typeof(string ));

			// Create constraints
			list = new ArrayList();
			// Only CODENO forms the key, so Rows.Find takes a single code value and each code may
			// appear once. A row with a null CODENO is refused.
			col = table.Columns[T_DIAGNOSE_CODENO];                       list.Add(col);
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            


			// Add the table to the dataset
			this.Tables.Add(table);
	
			#endregion

		}

	}

}
