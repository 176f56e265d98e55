#pragma warning disable 1591

namespace EntityData.His.Common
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
	public class DoctorInfoData : DataSet
	{
		/// <summary>
		/// Each constant is the name of one column created below, and callers index rows with these
		/// names.
		/// </summary>
		public const string T_DOCTORINFO_USERID                    = "USERID"              ;
		public const string T_DOCTORINFO_AGE                       = "AGE"                 ;
		public const string T_DOCTORINFO_IDENTITYCARDID            = "IDENTITYCARDID"      ;
		public const string T_DOCTORINFO_JOINWORKDATE              = "JOINWORKDATE"        ;
		public const string T_DOCTORINFO_PROFESSIONTYPE            = "PROFESSIONTYPE"      ;
		public const string T_DOCTORINFO_PROFESSIONAREA            = "PROFESSIONAREA"      ;
		public const string T_DOCTORINFO_QUALIFICATIONID           = "QUALIFICATIONID"     ;
		public const string T_DOCTORINFO_EXECUTEID                 = "EXECUTEID"           ;
		public const string T_DOCTORINFO_OCCUPYWORKDATE            = "OCCUPYWORKDATE"      ;
		public const string T_DOCTORINFO_REMARK                    = "REMARK"              ;
		public const string T_DOCTORINFO_GRADUATESCHOOL            = "GRADUATESCHOOL"      ;
		public const string T_DOCTORINFO_SPECIALITY                = "SPECIALITY"          ;
		public const string T_DOCTORINFO_SCIENCEFRUIT              = "SCIENCEFRUIT"        ;
		public const string T_DOCTORINFO_RESUME                    = "RESUME"              ;
		#region Construction & Destruction
		/// <summary>
		/// Scratch fields for BuildDataTables. After construction, table refers to the T_DOCTORINFO
		/// table held in Tables.
		/// </summary>
		private DataTable   table = null;
		private DataColumn  col   = null;
		private ArrayList    list  = null;

		/// <summary>
		/// Calls only the base constructor, which restores tables and rows from the serialized
		/// data. Running BuildDataTables as well would add a duplicate T_DOCTORINFO.
		/// </summary>
		private DoctorInfoData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public DoctorInfoData()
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
			
			#region T_DOCTORINFO
			table = new DataTable("T_DOCTORINFO");
			table.Columns.Add(T_DOCTORINFO_USERID                    , typeof( string         ))   ;
			// AGE is int and the two work dates are DateTime, so a value that cannot convert to
			// these types is refused when assigned. Non-key columns still accept DBNull when a
			// value is unknown.
			table.Columns.Add(T_DOCTORINFO_AGE                       , typeof( int            ))   ;
			table.Columns.Add(T_DOCTORINFO_IDENTITYCARDID            , typeof( string         ))   ;
			table.Columns.Add(T_DOCTORINFO_JOINWORKDATE              , typeof( DateTime       ))   ;
			table.Columns.Add(T_DOCTORINFO_PROFESSIONTYPE            , typeof( string         ))   ;
			table.Columns.Add(T_DOCTORINFO_PROFESSIONAREA            , typeof( string         ))   ;
			table.Columns.Add(T_DOCTORINFO_QUALIFICATIONID           , typeof( string         ))   ;
			table.Columns.Add(T_DOCTORINFO_EXECUTEID                 , typeof( string         ))   ;
			table.Columns.Add(T_DOCTORINFO_OCCUPYWORKDATE            , typeof( DateTime       ))   ;
			table.Columns.Add(T_DOCTORINFO_REMARK                    , typeof( string         ))   ;
			table.Columns.Add(T_DOCTORINFO_GRADUATESCHOOL            , typeof( string         ))   ;
			table.Columns.Add(T_DOCTORINFO_SPECIALITY                , typeof( string         ))   ;
			table.Columns.Add(T_DOCTORINFO_SCIENCEFRUIT              , typeof( string         ))   ;
			table.Columns.Add(T_DOCTORINFO_RESUME                    , typeof( string         ))   ;

			// Create constraints
			list = new ArrayList();
			// USERID alone is the key: one row per user id, no null ids, and Rows.Find with a user
			// id locates the row.
			col = table.Columns[T_DOCTORINFO_USERID]; list.Add(col);
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            


			// Add the table to the dataset
			this.Tables.Add(table);
	
			#endregion

		}

	}
}

#pragma warning restore 1591
