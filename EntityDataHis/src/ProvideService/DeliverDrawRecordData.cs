/*
 * Builds a DataSet with a single table, PRS_DELIVERDRAW_RECORD, holding one row per delivery-draw
 * record keyed by DELIVERDRAWNO. The public constants name its 14 columns for callers. The
 * parameterless constructor runs BuildDataTables. The deserialization constructor lets the DataSet
 * base restore the table, and the private fields stay unset on that path.
 */
namespace EntityData.His.ProvideService
{
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	using System.Collections;
	using System.ComponentModel;
	
    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    /// </summary>
    [global::System.Serializable()]
    [DesignerCategory("Code")]
    public class DeliverDrawRecordData : DataSet
    {
        #region MetaData
        
        /// <summary>
        /// Represents the name of DataTable and DataTable's columns.
        /// </summary>
        public const string PRS_DELIVERDRAW_RECORD_AUDITINGOPERATORID = "AUDITINGOPERATORID";
        /// <summary>
        /// AUDITINGSTATE is built as an int column, as DRAWSTATE is further down. Both state values
        /// are stored as integers.
        /// </summary>
        public const string PRS_DELIVERDRAW_RECORD_AUDITINGSTATE = "AUDITINGSTATE";
        public const string PRS_DELIVERDRAW_RECORD_AUDITINGTIME = "AUDITINGTIME";
        public const string PRS_DELIVERDRAW_RECORD_BELONGOFFICEID = "BELONGOFFICEID";
        public const string PRS_DELIVERDRAW_RECORD_DELIVERDRAWNO = "DELIVERDRAWNO";
        public const string PRS_DELIVERDRAW_RECORD_MARK = "MARK";
        public const string PRS_DELIVERDRAW_RECORD_OFFICEID = "OFFICEID";
        public const string PRS_DELIVERDRAW_RECORD_OPERATEDATE = "OPERATEDATE";
        public const string PRS_DELIVERDRAW_RECORD_OPERATETIME = "OPERATETIME";
        public const string PRS_DELIVERDRAW_RECORD_OPERATORID = "OPERATORID";
        public const string PRS_DELIVERDRAW_RECORD_STOREROOMID = "STOREROOMID";
        public const string PRS_DELIVERDRAW_RECORD_TYPE = "TYPE";
        public const string PRS_DELIVERDRAW_RECORD_DRAWSTATE = "DRAWSTATE";
        /// <summary>
        /// DELIVERNO is a separate plain string column. Only DELIVERDRAWNO takes part in the key.
        /// </summary>
        public const string PRS_DELIVERDRAW_RECORD_DELIVERNO = "DELIVERNO";

        #endregion
    	#region Constructor
        
        /// <summary>
        /// A new instance gets the keyed table straight away, so duplicate DELIVERDRAWNO values are
        /// rejected from the first added row onward.
        /// </summary>
        public DeliverDrawRecordData()
        {
            BuildDataTables();
        }
        
        /// <summary>
        /// For deserialization.
        /// </summary>
        private DeliverDrawRecordData(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
        #endregion
    
    	#region BuildDataTables

		private void BuildDataTables()
		{
		    // Callers reach the table through Tables["PRS_DELIVERDRAW_RECORD"]. This name is a
		    // literal and not one of the constants.
		    this.table = new DataTable("PRS_DELIVERDRAW_RECORD");
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_AUDITINGOPERATORID, typeof(string));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_AUDITINGSTATE, typeof(int));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_AUDITINGTIME, typeof(System.DateTime));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_BELONGOFFICEID, typeof(string));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_DELIVERDRAWNO, typeof(string));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_MARK, typeof(string));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_OFFICEID, typeof(string));
		    // OPERATEDATE and OPERATETIME are two separate DateTime columns.
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_OPERATEDATE, typeof(System.DateTime));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_OPERATETIME, typeof(System.DateTime));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_OPERATORID, typeof(string));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_STOREROOMID, typeof(string));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_TYPE, typeof(string));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_DRAWSTATE, typeof(int));
		    table.Columns.Add(PRS_DELIVERDRAW_RECORD_DELIVERNO, typeof(string));
		    // list and col are only scratch space for building the one-column key array.
		    list = new ArrayList();
		     
		    col = this.table.Columns[PRS_DELIVERDRAW_RECORD_DELIVERDRAWNO];
		    list.Add(col);
		    // Setting PrimaryKey makes DELIVERDRAWNO unique and non-nullable. Adding a row with an
		    // existing or null number throws, and Rows.Find(number) locates a row.
		    this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
		    
		    this.Tables.Add(this.table);
		}
        #endregion
        

        #region 列变量
        
        /// <summary>
        /// table is set only by BuildDataTables. After deserialization the table is reachable only
        /// through Tables.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
        #endregion
        
   
        
    }
}
