/*
 * Builds a DataSet with one E_PADCONTROLTYPE table of seven columns keyed on PADCONTROLID. All
 * columns are strings except PADCONTROLTIME, which is int. The public constructor builds the
 * table, and the private constructor is for deserialization.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	
	/// <summary>
	/// Data set for E_PADCONTROLTYPE
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class EPadControlTypeData : DataSet
	{
		
		/// <summary>
		/// Column names used to build the table and to index rows. Column order follows the Add
		/// calls below, so when read by index REMARK is column 0 and PADCONTROLID is column 1.
		/// </summary>
		public const string E_PADCONTROLTYPE_REMARK                  = "REMARK";                   
		public const string E_PADCONTROLTYPE_PADCONTROLID            = "PADCONTROLID";             
		public const string E_PADCONTROLTYPE_PADCONTROLTYPE          = "PADCONTROLTYPE";           
		public const string E_PADCONTROLTYPE_PADCONTROLTIME          = "PADCONTROLTIME";           
		public const string E_PADCONTROLTYPE_PADCONTROLUNIT          = "PADCONTROLUNIT";           
		public const string E_PADCONTROLTYPE_PADCONTROLOBJECT        = "PADCONTROLOBJECT";         
		public const string E_PADCONTROLTYPE_PADNAMEID               = "PADNAMEID";                

		#region Construction & Destruction
		private DataTable   table = null;
		private DataColumn  col   = null;
		private ArrayList   list  = null;

		/// <summary>
		/// Relies on the base constructor to restore the table from the stream, so BuildDataTables
		/// is not called.
		/// </summary>
		private EPadControlTypeData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base(info, context)
		{
		}

		public EPadControlTypeData()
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
			
			#region E_PADCONTROLTYPE
			table = new DataTable("E_PADCONTROLTYPE");
			table.Columns.Add(E_PADCONTROLTYPE_REMARK                   , typeof(string ));
			table.Columns.Add(E_PADCONTROLTYPE_PADCONTROLID             , typeof(string ));
			table.Columns.Add(E_PADCONTROLTYPE_PADCONTROLTYPE           , typeof(string ));
			// PADCONTROLTIME is the only int column, so values assigned to it must convert to int.
			table.Columns.Add(E_PADCONTROLTYPE_PADCONTROLTIME           , typeof(int    ));
			table.Columns.Add(E_PADCONTROLTYPE_PADCONTROLUNIT           , typeof(string ));
			table.Columns.Add(E_PADCONTROLTYPE_PADCONTROLOBJECT         , typeof(string ));
			table.Columns.Add(E_PADCONTROLTYPE_PADNAMEID                , typeof(string ));

			// Create constraints
			list = new ArrayList();
			// PADCONTROLID is the key even though it is the second column. Each id may appear once
			// and may not be null, and Rows.Find takes that id.
			col = table.Columns[E_PADCONTROLTYPE_PADCONTROLID];           list.Add(col);
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            


			// Add the table to the dataset
			this.Tables.Add(table);
	
			#endregion

		}

	}

}
