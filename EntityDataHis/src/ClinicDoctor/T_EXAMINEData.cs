/*
 * Creates a DataSet with one T_EXAMINE table of five string columns whose primary key is the pair
 * OFFICEID, EXAMINENAME. The public constructor builds the schema, while the private one lets
 * deserialization restore it.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;

namespace EntityData.His.ClinicDoctor
{
	
	/// <summary>
	/// Data set for T_EXAMINE
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class T_EXAMINEData : DataSet
	{
		
		public const string T_EXAMINE_EXAMINENAME                    = "EXAMINENAME";              
		public const string T_EXAMINE_OFFICEID                       = "OFFICEID";                 
		public const string T_EXAMINE_EXAMINELOC                     = "EXAMINELOC";               
		public const string T_EXAMINE_REMARK                         = "REMARK";                   
		public const string T_EXAMINE_EXAMINELIMIT                   = "EXAMINELIMIT";

		#region Construction & Destruction
		private DataTable   table = null;
		private DataColumn  col   = null;
		private ArrayList   list  = null;

		/// <summary>
		/// There is no BuildDataTables call here because the base constructor recreates the table
		/// from the stream.
		/// </summary>
		private T_EXAMINEData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base(info, context)
		{
		}

		public T_EXAMINEData()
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
			
			#region T_EXAMINE
			table = new DataTable("T_EXAMINE");
			table.Columns.Add(T_EXAMINE_EXAMINENAME                     , typeof(string ));
			table.Columns.Add(T_EXAMINE_OFFICEID                        , typeof(string ));
			table.Columns.Add(T_EXAMINE_EXAMINELOC                      , typeof(string ));
			table.Columns.Add(T_EXAMINE_REMARK                          , typeof(string ));
			table.Columns.Add(T_EXAMINE_EXAMINELIMIT                    , typeof(string ));

			// Create constraints
			list = new ArrayList();
			// The key lists OFFICEID before EXAMINENAME, the reverse of their column order, so
			// Rows.Find needs an office id first and an examine name second. The same name may
			// appear once per office, and neither value may be null.
			col = table.Columns[T_EXAMINE_OFFICEID];                      list.Add(col);
			col = table.Columns[T_EXAMINE_EXAMINENAME];                   list.Add(col);
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            


			// Add the table to the dataset
			this.Tables.Add(table);
	
			#endregion

		}

	}

}
