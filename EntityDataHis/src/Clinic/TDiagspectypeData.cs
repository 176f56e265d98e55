#pragma warning disable 1591

namespace EntityData.His.Clinic
{
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	using System.ComponentModel;
	using System.Collections;
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	[global::System.Serializable()]    
	[DesignerCategoryAttribute("Code")]
	public class TDiagspectypeData : DataSet
	{
		/// <summary>
		/// Column names used both to build the table and to index its rows.
		/// </summary>
		public const string T_DIAGSPECTYPE_ID                      = "ID"                  ;
		public const string T_DIAGSPECTYPE_SPECNAME                = "SPECNAME"            ;
		public const string T_DIAGSPECTYPE_SPECTYPE                = "SPECTYPE"            ;
		#region Construction & Destruction
		private DataTable   table = null;
		private DataColumn  col   = null;
		private ArrayList    list  = null;

		/// <summary>
		/// Leaves table creation to the base constructor, which restores the schema and rows from
		/// the stream.
		/// </summary>
		private TDiagspectypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public TDiagspectypeData()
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
			
			#region T_DIAGSPECTYPE
			table = new DataTable("T_DIAGSPECTYPE");
			table.Columns.Add(T_DIAGSPECTYPE_ID                      , typeof( int            ))   ;
			table.Columns.Add(T_DIAGSPECTYPE_SPECNAME                , typeof( string         ))   ;
			table.Columns.Add(T_DIAGSPECTYPE_SPECTYPE                , typeof( string         ))   ;

			// Create constraints
			list = new ArrayList();
			// ID is the only key column, so each row needs a distinct non-null ID. Adding a second
			// row with ID 5 throws a ConstraintException.
			col = table.Columns[T_DIAGSPECTYPE_ID]; list.Add(col);
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            


			// Add the table to the dataset
			this.Tables.Add(table);
	
			#endregion
		
		}
	}
}

#pragma warning restore 1591
