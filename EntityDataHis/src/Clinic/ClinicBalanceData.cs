/*
 * Builds an in-memory DataSet holding one table, D_CLINICBALANCE. The public constructor creates
 * its eleven typed columns and a four-column primary key. The string constants supply the column
 * names, so callers index rows with them and the same values fix the names in the schema.
 * Deserialization goes through the private constructor instead, which lets DataSet restore the
 * tables from the stream without rebuilding them.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;

namespace EntityData.His.Clinic
{
	
	/// <summary>
	/// Data set for D_CLINICBALANCE
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class ClinicBalanceData : DataSet
	{
		
		/// <summary>
		/// Each value is both the name of the column created below and the key callers use to look
		/// it up, so changing a value renames that column.
		/// </summary>
		public const string D_CLINICBALANCE_CLINICBALANCEID          = "CLINICBALANCEID";          
		public const string D_CLINICBALANCE_DIAGNOSEID               = "DIAGNOSEID";               
		public const string D_CLINICBALANCE_SICKTYPEID               = "SICKTYPEID";               
		public const string D_CLINICBALANCE_INVOICEID                = "INVOICEID";                
		public const string D_CLINICBALANCE_BALANCEMODE              = "BALANCEMODE";              
		public const string D_CLINICBALANCE_MONEY                    = "MONEY";                    
		public const string D_CLINICBALANCE_CANCELMARK               = "CANCELMARK";               
		public const string D_CLINICBALANCE_OPERATORID               = "OPERATORID";               
		public const string D_CLINICBALANCE_OPERATEDATE              = "OPERATEDATE";              
		public const string D_CLINICBALANCE_ISSTOREDCARD             = "ISSTOREDCARD";             
		public const string D_CLINICBALANCE_REMARKS                  = "REMARKS";                  

		#region Construction & Destruction
		/// <summary>
		/// Scratch references used only while BuildDataTables runs. After construction, table still
		/// points at the table held in Tables.
		/// </summary>
		private DataTable   table = null;
		private DataColumn  col   = null;
		private ArrayList   list  = null;

		/// <summary>
		/// Does not call BuildDataTables because the base constructor restores the tables from the
		/// serialized data. Adding D_CLINICBALANCE again would fail on the duplicate table name.
		/// </summary>
		private ClinicBalanceData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base(info, context)
		{
		}

		public ClinicBalanceData()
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
			
			#region D_CLINICBALANCE
			table = new DataTable("D_CLINICBALANCE");
			table.Columns.Add(D_CLINICBALANCE_CLINICBALANCEID           , typeof(string ));
			table.Columns.Add(D_CLINICBALANCE_DIAGNOSEID                , typeof(string ));
			table.Columns.Add(D_CLINICBALANCE_SICKTYPEID                , typeof(string ));
			table.Columns.Add(D_CLINICBALANCE_INVOICEID                 , typeof(string ));
			table.Columns.Add(D_CLINICBALANCE_BALANCEMODE               , typeof(string ));
			// MONEY is decimal and OPERATEDATE is DateTime. A value assigned to these columns must
			// convert to those types or the assignment is rejected.
			table.Columns.Add(D_CLINICBALANCE_MONEY                     , typeof(decimal));
			table.Columns.Add(D_CLINICBALANCE_CANCELMARK                , typeof(int    ));
			table.Columns.Add(D_CLINICBALANCE_OPERATORID                , typeof(string ));
			table.Columns.Add(D_CLINICBALANCE_OPERATEDATE               , typeof(DateTime));
			table.Columns.Add(D_CLINICBALANCE_ISSTOREDCARD              , typeof(int    ));
			table.Columns.Add(D_CLINICBALANCE_REMARKS                   , typeof(string ));

			// Create constraints
			list = new ArrayList();
			// The key spans four columns in this order, so Rows.Find needs four values in the same
			// order: an id, an invoice id, a mode and a CANCELMARK int. The same id may repeat
			// under a different mode or mark.
			col = table.Columns[D_CLINICBALANCE_CLINICBALANCEID];        list.Add(col);
			col = table.Columns[D_CLINICBALANCE_INVOICEID];              list.Add(col);
			col = table.Columns[D_CLINICBALANCE_BALANCEMODE];            list.Add(col);
			col = table.Columns[D_CLINICBALANCE_CANCELMARK];             list.Add(col);
			// Setting PrimaryKey adds a unique constraint and disallows DBNull in the four
			// columns. A row that lacks any of them, or repeats all four, throws when added.
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            


			// Add the table to the dataset
			this.Tables.Add(table);
	
			#endregion

		}

	}

}
