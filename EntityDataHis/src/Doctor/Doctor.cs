/*
 * Defines three DataSet subclasses, each of which, when made with its public constructor, holds
 * one DataTable whose column names and types are fixed in its BuildDataTables method. Public
 * string constants give the column names, so callers read and write fields through the constants
 * rather than literal strings. Each BuildDataTables adds the columns, gathers the key columns into
 * an ArrayList, turns that list into a DataColumn array for the table's primary key, and only then
 * adds the table to the DataSet. The private serialization constructors leave rebuilding to the
 * base DataSet and never call BuildDataTables, so their private fields stay null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// Typed container for one "C_TENDRECORD" table; DesignerCategory("Code") makes the Visual
	/// Studio designer open the class as code instead of a design surface.
	/// </summary>
	[Serializable(),
	DesignerCategoryAttribute("Code")]
	public class TendRecordData : DataSet
	{
		/// <summary>
		/// Each constant's value is the exact column name used in BuildDataTables, so changing a
		/// value renames the column and breaks lookups made with the old name.
		/// </summary>
		public const string C_TENDRECORD_INHOSID = "INHOSID";
		public const string C_TENDRECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string C_TENDRECORD_TENDDATE = "TENDDATE";
		public const string C_TENDRECORD_ENTERITEM = "ENTERITEM";
		public const string C_TENDRECORD_ENTER = "ENTER";
		public const string C_TENDRECORD_COMEOUTITEM = "COMEOUTITEM";
		public const string C_TENDRECORD_COMEOUT = "COMEOUT";
		public const string C_TENDRECORD_BLOODPRESSURE = "BLOODPRESSURE";
		public const string C_TENDRECORD_STOOL = "STOOL";
		public const string C_TENDRECORD_ILLNESSNOTE = "ILLNESSNOTE";
		public const string C_TENDRECORD_SIGNATURE = "SIGNATURE";
		public const string C_TENDRECORD_OPERATEDATE = "OPERATEDATE";
		public const string C_TENDRECORD_OPERATORID = "OPERATORID";
		public const string C_TENDRECORD_DIAGNOSEPROBLEM = "DIAGNOSEPROBLEM";
		public const string C_TENDRECORD_CONTENTI = "CONTENTI";
		public const string C_TENDRECORD_CONTENTII = "CONTENTII";
		public const string C_TENDRECORD_CONTENTIII = "CONTENTIII";
		public const string C_TENDRECORD_AFTEROPSDAY = "AFTEROPSDAY";
		public const string C_TENDRECORD_PEE = "PEE";
		public const string C_TENDRECORD_WEIGHT = "WEIGHT";
		public const string C_TENDRECORD_HEIGHT = "HEIGHT";
		public const string C_TENDRECORD_BASECODE = "BASECODE";
		public const string C_TENDRECORD_MEDHYPER = "MEDHYPER";
		public const string C_TENDRECORD_TEMPOUTHOS = "TEMPOUTHOS";
		public const string C_TENDRECORD_PEECAP = "PEECAP";
		public const string C_TENDRECORD_BLOODPRESSUREPM = "BLOODPRESSUREPM";
		public const string C_TENDRECORD_LEADCAP = "LEADCAP";
		public const string C_TENDRECORD_BLOODPRESSURE_3 = "BLOODPRESSURE_3";
		public const string C_TENDRECORD_BLOODPRESSURE_4 = "BLOODPRESSURE_4";
		public const string C_TENDRECORD_ABDOMEN = "ABDOMEN";
		public const string C_TENDRECORD_REMARK = "REMARK";
		public const string C_TENDRECORD_WATERINTAKE = "WATERINTAKE";
        #region Private variable

        /// <summary>
        /// table is the single table this DataSet owns; col and list are only scratch used while
        /// the primary key is assembled, and col is left pointing at the last key column.
        /// </summary>
        private DataTable table;
		private DataColumn col ;
		private ArrayList list;
        #endregion

		/// <summary>
		/// Used when the object is deserialized; the tables come from what the base constructor
		/// restores, not from BuildDataTables.
		/// </summary>
		private TendRecordData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}		

		/// <summary>
		/// Builds the schema at once, so a new instance already has an empty C_TENDRECORD table in
		/// Tables.
		/// </summary>
		public TendRecordData()
		{	
			BuildDataTables();
		}

		/// <summary>
		/// Creates the table's columns in a fixed order, sets a three-column primary key, then
		/// registers the table with this DataSet.
		/// </summary>
		private void BuildDataTables()
		{
			this.table = new DataTable("C_TENDRECORD");
			this.table.Columns.Add(C_TENDRECORD_INHOSID, typeof(string));	
			// Only CURRENTINHOSMARK and TEMPOUTHOS are int and only TENDDATE and OPERATEDATE are
			// DateTime; measurements such as WEIGHT or PEE are kept as strings, so a value that
			// cannot convert to a column's type is rejected when assigned.
			this.table.Columns.Add(C_TENDRECORD_CURRENTINHOSMARK, typeof(int));	
			this.table.Columns.Add(C_TENDRECORD_TENDDATE, typeof(DateTime));	
			this.table.Columns.Add(C_TENDRECORD_ENTERITEM, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_ENTER, typeof(string));
			this.table.Columns.Add(C_TENDRECORD_COMEOUTITEM, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_COMEOUT, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_BLOODPRESSURE, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_STOOL, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_ILLNESSNOTE, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_SIGNATURE, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_OPERATEDATE, typeof(DateTime));	
			this.table.Columns.Add(C_TENDRECORD_OPERATORID, typeof(string));
			this.table.Columns.Add(C_TENDRECORD_DIAGNOSEPROBLEM, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_CONTENTI, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_CONTENTII, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_CONTENTIII, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_AFTEROPSDAY, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_PEE, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_WEIGHT, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_HEIGHT, typeof(string));
			this.table.Columns.Add(C_TENDRECORD_BASECODE, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_MEDHYPER, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_TEMPOUTHOS, typeof(int));	
			this.table.Columns.Add(C_TENDRECORD_PEECAP, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_BLOODPRESSUREPM, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_LEADCAP, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_BLOODPRESSURE_3, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_BLOODPRESSURE_4, typeof(string));
			this.table.Columns.Add(C_TENDRECORD_ABDOMEN, typeof(string));	
			this.table.Columns.Add(C_TENDRECORD_REMARK, typeof(string));
			this.table.Columns.Add(C_TENDRECORD_WATERINTAKE, typeof(string));
			
			// Key order is the order columns are added here, which is also the order values must
			// take in Rows.Find, e.g. Find(new object[] { inHosId, 1, tendDate }).
			this.list = new ArrayList();
			this.col = table.Columns[C_TENDRECORD_INHOSID];
			this.list.Add(col);	
			this.col = table.Columns[C_TENDRECORD_CURRENTINHOSMARK];
			this.list.Add(col);	
			this.col = table.Columns[C_TENDRECORD_TENDDATE];
			this.list.Add(col);	
			 // Setting the key makes INHOSID, CURRENTINHOSMARK and TENDDATE together unique and
			 // non-null, so a second row with the same three values raises a ConstraintException.
			 this.table.PrimaryKey = (DataColumn[])(this.list.ToArray(typeof(DataColumn)));
			// Without this call the DataSet would hold no tables even though the table object
			// exists.
			this.Tables.Add(table);
		}

	}

	/// <summary>
	/// Typed container for one "R_SICKINTODEATH" table, built the same way as TendRecordData.
	/// </summary>
	[Serializable(),
	DesignerCategoryAttribute("Code")]
    public class SickIntoDeathData : DataSet
    {
        public const string R_SICKINTODEATH_ANIMALHEAT = "ANIMALHEAT";
        public const string R_SICKINTODEATH_BLOODPRESSURE = "BLOODPRESSURE";
        public const string R_SICKINTODEATH_BREATH = "BREATH";
        public const string R_SICKINTODEATH_DRUGNAME = "DRUGNAME";
        public const string R_SICKINTODEATH_ILLNESSOBEVER = "ILLNESSOBEVER";
        public const string R_SICKINTODEATH_INHOSID = "INHOSID";
        public const string R_SICKINTODEATH_INMEASURE = "INMEASURE";
        public const string R_SICKINTODEATH_NURSEEFFECT = "NURSEEFFECT";
        public const string R_SICKINTODEATH_NURSENAME = "NURSENAME";
        public const string R_SICKINTODEATH_OUTMEASURE = "OUTMEASURE";
        public const string R_SICKINTODEATH_OUTNAME = "OUTNAME";
        public const string R_SICKINTODEATH_PULSE = "PULSE";
        public const string R_SICKINTODEATH_RECORDDATE = "RECORDDATE";
        public const string R_SICKINTODEATH_RECORDID = "RECORDID";
        public const string R_SICKINTODEATH_SPO = "SPO";

        #region Private variable

        private DataTable table;
        private DataColumn col;
        private ArrayList list;
        #endregion

        /// <summary>
        /// As with the other classes, deserialization does not run BuildDataTables.
        /// </summary>
        private SickIntoDeathData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public SickIntoDeathData()
        {
            BuildDataTables();
        }

        /// <summary>
        /// Creates fifteen columns and keys the table on RECORDID alone.
        /// </summary>
        private void BuildDataTables()
        {
            this.table = new DataTable("R_SICKINTODEATH");
            // Vital-sign and measure columns are decimal while BLOODPRESSURE stays a string, so a
            // reading like 120/80 fits only the latter.
            this.table.Columns.Add(R_SICKINTODEATH_ANIMALHEAT, typeof(decimal));
            this.table.Columns.Add(R_SICKINTODEATH_BLOODPRESSURE, typeof(string));
            this.table.Columns.Add(R_SICKINTODEATH_BREATH, typeof(decimal));
            this.table.Columns.Add(R_SICKINTODEATH_DRUGNAME, typeof(string));
            this.table.Columns.Add(R_SICKINTODEATH_ILLNESSOBEVER, typeof(string));
            this.table.Columns.Add(R_SICKINTODEATH_INHOSID, typeof(string));
            this.table.Columns.Add(R_SICKINTODEATH_INMEASURE, typeof(decimal));
            this.table.Columns.Add(R_SICKINTODEATH_NURSEEFFECT, typeof(string));
            this.table.Columns.Add(R_SICKINTODEATH_NURSENAME, typeof(string));
            this.table.Columns.Add(R_SICKINTODEATH_OUTMEASURE, typeof(decimal));
            this.table.Columns.Add(R_SICKINTODEATH_OUTNAME, typeof(string));
            this.table.Columns.Add(R_SICKINTODEATH_PULSE, typeof(decimal));
            this.table.Columns.Add(R_SICKINTODEATH_RECORDDATE, typeof(DateTime));
            this.table.Columns.Add(R_SICKINTODEATH_RECORDID, typeof(string));
            this.table.Columns.Add(R_SICKINTODEATH_SPO, typeof(decimal));
            this.list = new ArrayList();
            this.col = table.Columns[R_SICKINTODEATH_RECORDID];
            this.list.Add(col);
            // RECORDID is the only key column, so rows are found with Rows.Find(recordId) and
            // duplicate or null ids are refused.
            this.table.PrimaryKey = (DataColumn[])(this.list.ToArray(typeof(DataColumn)));
            this.Tables.Add(table);
        }
    }


	/// <summary>
	/// Typed container for one "C_EXECFAILLOG" table, built the same way as the other two classes.
	/// </summary>
	[Serializable(),
	DesignerCategoryAttribute("Code")]
	public class ExecFailLogData : DataSet
	{
		public const string C_EXECFAILLOG_EXECDATE = "EXECDATE";
		public const string C_EXECFAILLOG_INHOSID = "INHOSID";
		public const string C_EXECFAILLOG_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string C_EXECFAILLOG_REASON = "REASON";
		public const string C_EXECFAILLOG_DIAGNOSEID = "DIAGNOSEID";
		public const string C_EXECFAILLOG_FROMTYPE = "FROMTYPE";

        #region Private variable

        private DataTable table;
		private DataColumn col ;
		private ArrayList list;
        #endregion

		/// <summary>
		/// Deserialization path; the schema comes from the serialized data rather than
		/// BuildDataTables.
		/// </summary>
		private ExecFailLogData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}		

		public ExecFailLogData()
		{	
			BuildDataTables();
		}

		/// <summary>
		/// Creates six columns and a three-column primary key.
		/// </summary>
		private void BuildDataTables()
		{
			this.table = new DataTable("C_EXECFAILLOG");
			// EXECDATE and REASON are outside the key, so two rows that differ only in these
			// columns count as duplicates.
			this.table.Columns.Add(C_EXECFAILLOG_EXECDATE, typeof(DateTime));	
			this.table.Columns.Add(C_EXECFAILLOG_INHOSID, typeof(string));	
			this.table.Columns.Add(C_EXECFAILLOG_CURRENTINHOSMARK, typeof(int));	
			this.table.Columns.Add(C_EXECFAILLOG_REASON, typeof(string));	
			this.table.Columns.Add(C_EXECFAILLOG_DIAGNOSEID, typeof(string));
			this.table.Columns.Add(C_EXECFAILLOG_FROMTYPE, typeof(string));	
			// The key is INHOSID, CURRENTINHOSMARK, FROMTYPE in that order; Rows.Find needs values
			// in the same order, e.g. Find(new object[] { inHosId, 1, fromType }).
			this.list = new ArrayList();
			this.col = table.Columns[C_EXECFAILLOG_INHOSID];
			this.list.Add(col);	
			this.col = table.Columns[C_EXECFAILLOG_CURRENTINHOSMARK];
			this.list.Add(col);
			this.col = table.Columns[C_EXECFAILLOG_FROMTYPE];
			this.list.Add(col);
			 // Assigning the key makes all three columns non-null and their combined values unique
			 // before the table is added to Tables.
			 this.table.PrimaryKey = (DataColumn[])(this.list.ToArray(typeof(DataColumn)));
			this.Tables.Add(table);
		}
	}

}
