/*
 * Builds a DataSet that holds one F_DIAGNOSE table. Its columns are named by the public constants,
 * and its primary key is COORDINATORID alone. The parameterless constructor creates this schema; a
 * deserialized instance gets it from the serialized data instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.ClinicDoctor
{
	/// <summary>
	/// Summary description for F_DIAGNOSEData.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class F_DIAGNOSEData : System.Data.DataSet 
	{
		#region Constructors
        /// <summary>
        /// Each value is the column name stored in the table, so rows should be indexed with these
        /// constants.
        /// </summary>
        public const string F_DIAGNOSE_COORDINATORID = "COORDINATORID";
        public const string F_DIAGNOSE_OFFICEID = "OFFICEID";
        public const string F_DIAGNOSE_DOCTORID = "DOCTORID";
        public const string F_DIAGNOSE_REGISTERID = "REGISTERID";
        public const string F_DIAGNOSE_SCHEDULTYPE = "SCHEDULTYPE";
        public const string F_DIAGNOSE_SICKNESS1 = "SICKNESS1";
        public const string F_DIAGNOSE_SICKNESSNAME1 = "SICKNESSNAME1";
        public const string F_DIAGNOSE_SICKNESS2 = "SICKNESS2";
        public const string F_DIAGNOSE_SICKNESSNAME2 = "SICKNESSNAME2";
        public const string F_DIAGNOSE_SICKNESS3 = "SICKNESS3";
        public const string F_DIAGNOSE_SICKNESSNAME3 = "SICKNESSNAME3";
        public const string F_DIAGNOSE_OPERATORTIME = "OPERATORTIME";
        public const string F_DIAGNOSE_ILLNESSDATE = "ILLNESSDATE";
        public const string F_DIAGNOSE_REPORTDATE = "REPORTDATE";
        public const string F_DIAGNOSE_RETURNSEEDOCTORDATE = "RETURNSEEDOCTORDATE";
        public const string F_DIAGNOSE_FIRSTSEEDOCTORDATE = "FIRSTSEEDOCTORDATE";
        public const string F_DIAGNOSE_SEEDOCTORDATE = "SEEDOCTORDATE";
        public const string F_DIAGNOSE_CONTAGION = "CONTAGION";

        DataTable  table = null; 
        DataColumn col = null; 

        System.Collections.ArrayList  list;


        /// <summary>
        /// Used only by deserialization. The base constructor restores the tables, and the private
        /// fields stay null.
        /// </summary>
        private F_DIAGNOSEData(SerializationInfo info, StreamingContext context) : base(info, context)
        { 

        }
        
        public F_DIAGNOSEData()
        {
            BuildDataTables();
        }

        /// <summary>
        /// Adds the columns in the order the constants are declared, then sets the key, and only
        /// then attaches the table to the DataSet.
        /// </summary>
        private void BuildDataTables() {
            table = new DataTable("F_DIAGNOSE");
            table.Columns.Add(F_DIAGNOSE_COORDINATORID, typeof(string));
            table.Columns.Add(F_DIAGNOSE_OFFICEID, typeof(string));
            table.Columns.Add(F_DIAGNOSE_DOCTORID, typeof(string));
            table.Columns.Add(F_DIAGNOSE_REGISTERID, typeof(string));
            table.Columns.Add(F_DIAGNOSE_SCHEDULTYPE, typeof(string));
            table.Columns.Add(F_DIAGNOSE_SICKNESS1, typeof(string));
            table.Columns.Add(F_DIAGNOSE_SICKNESSNAME1, typeof(string));
            table.Columns.Add(F_DIAGNOSE_SICKNESS2, typeof(string));
            table.Columns.Add(F_DIAGNOSE_SICKNESSNAME2, typeof(string));
            table.Columns.Add(F_DIAGNOSE_SICKNESS3, typeof(string));
            table.Columns.Add(F_DIAGNOSE_SICKNESSNAME3, typeof(string));
            // The six date columns are DateTime. A field that was never set reads as DBNull.Value,
            // so test it before casting.
            table.Columns.Add(F_DIAGNOSE_OPERATORTIME, typeof(DateTime));
            table.Columns.Add(F_DIAGNOSE_ILLNESSDATE, typeof(DateTime));
            table.Columns.Add(F_DIAGNOSE_REPORTDATE, typeof(DateTime));
            table.Columns.Add(F_DIAGNOSE_RETURNSEEDOCTORDATE, typeof(DateTime));
            table.Columns.Add(F_DIAGNOSE_FIRSTSEEDOCTORDATE, typeof(DateTime));
            table.Columns.Add(F_DIAGNOSE_SEEDOCTORDATE, typeof(DateTime));
            table.Columns.Add(F_DIAGNOSE_CONTAGION, typeof(string));
        
            list = new System.Collections.ArrayList();
            col = table.Columns[F_DIAGNOSE_COORDINATORID];
            list.Add(col);
            // Making COORDINATORID the key makes it unique and non-null. If a row with "X" already
            // exists, adding another row with "X" throws a ConstraintException, and Rows.Find("X")
            // returns the existing row, or null when there is none. Comparisons follow the
            // DataSet's CaseSensitive setting, which is false by default, so "x" would collide
            // with "X" too.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            Tables.Add(table);
        }
		#endregion

		#region Properties

		#endregion

		#region Fields
	
		#endregion

	}
}
