using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
    /// <summary>
    /// 医保功能新增——医保关联表记录.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class I_DETAIL_RELATIONSData : DataSet 
    {

		#region Constants
        /// <summary>
        ///操作类别
        /// </summary>
	    public const string I_DETAIL_RELATIONS_OPTYPE = "OPTYPE";
        /// <summary>
        ///院内费用明细帐ID
        /// </summary>
	    public const string I_DETAIL_RELATIONS_REDETAIL_ID = "REDETAIL_ID";
        /// <summary>
        ///医保费用明细帐ID
        /// </summary>
	    public const string I_DETAIL_RELATIONS_DETAILACCOUNTID = "DETAILACCOUNTID";
        /// <summary>
        ///患者医保编号
        /// </summary>
	    public const string I_DETAIL_RELATIONS_LEECHDOMNO = "LEECHDOMNO";
        /// <summary>
        ///操作时间
        /// </summary>
	    public const string I_DETAIL_RELATIONS_OPERATORDATE = "OPERATORDATE";
        /// <summary>
        ///明细序号
        /// </summary>
	    public const string I_DETAIL_RELATIONS_MRMO_0 = "MRMO_0";

        /// <summary>
        ///诊断ID
        /// </summary>
        public const string I_DETAIL_RELATIONS_DIAGNOSEID = "DIAGNOSEID";
	    #endregion

		#region Declarations
		/// <summary>
		/// These three fields are used only while BuildDataTables runs.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

	    #region Constructors
        /// <summary>
        /// Deserialization constructor; tables come from the stream, so BuildDataTables is not run.
        /// </summary>
        private I_DETAIL_RELATIONSData (SerializationInfo info, StreamingContext context) : base(info, context)
        { 
        }

        /// <summary>
        /// Initializes a new instance of I_DETAIL_RELATIONSData class */
        /// </summary>
	    public I_DETAIL_RELATIONSData() 
	    {
		    this.BuildDataTables();
	    }
	    #endregion

	    #region Methods
	    /// <summary>
	    /// This method builds the data table for the project.
	    /// </summary>
	    private void BuildDataTables () 
	    {
		    //
		    //	Create table I_DETAIL_RELATIONS and its columns
		    //
		    this.table = new DataTable("I_DETAIL_RELATIONS");
            // OPTYPE is an int, so string codes must be converted before they are stored.
            this.table.Columns.Add(I_DETAIL_RELATIONS_OPTYPE, typeof(int));
            this.table.Columns.Add(I_DETAIL_RELATIONS_REDETAIL_ID, typeof(string));
            this.table.Columns.Add(I_DETAIL_RELATIONS_DETAILACCOUNTID, typeof(string));
		    this.table.Columns.Add(I_DETAIL_RELATIONS_LEECHDOMNO, typeof(string));
		    this.table.Columns.Add(I_DETAIL_RELATIONS_OPERATORDATE, typeof(DateTime));
		    this.table.Columns.Add(I_DETAIL_RELATIONS_MRMO_0, typeof(string));
		    this.table.Columns.Add(I_DETAIL_RELATIONS_DIAGNOSEID, typeof(string));

            // build array list for table's primary key
            list = new ArrayList();

		    // REDETAIL_ID alone is the key, so each in-hospital detail entry links to at most one
		    // row here; a duplicate throws ConstraintException.
		    this.col = this.table.Columns[I_DETAIL_RELATIONS_REDETAIL_ID];
            list.Add(col);

		    // assign primary key to DataTable
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

		    // add table to tables collection
		    this.Tables.Add(this.table);
	    }
	    #endregion
    }
}
