using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
    /// <summary>
    /// 住院预交金明细.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class ForegiftDetailData : DataSet 
    {

		#region Constants
        /// <summary>
        ///住院号
        /// </summary>
	    public const string H_FOREGIFT_DETAIL_INHOSID = "INHOSID";
        /// <summary>
        ///住院次数
        /// </summary>
	    public const string H_FOREGIFT_DETAIL_INHOSTIMES = "INHOSTIMES";
        /// <summary>
        ///基础代码值
        /// </summary>
	    public const string H_FOREGIFT_DETAIL_FOREGIFTITEMID = "FOREGIFTITEMID";
        /// <summary>
        ///是否当前住院
        /// </summary>
	    public const string H_FOREGIFT_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        /// <summary>
        ///金额
        /// </summary>
	    public const string H_FOREGIFT_DETAIL_MONEY = "MONEY";
        /// <summary>
        ///是否作废
        /// </summary>
	    public const string H_FOREGIFT_DETAIL_CANCELMARK = "CANCELMARK";
        /// <summary>
        ///操作日期
        /// </summary>
	    public const string H_FOREGIFT_DETAIL_OPERATEDATE = "OPERATEDATE";
        /// <summary>
        ///操作员ID
        /// </summary>
	    public const string H_FOREGIFT_DETAIL_OPERATORID = "OPERATORID";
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
        private ForegiftDetailData (SerializationInfo info, StreamingContext context) : base(info, context)
        { 
        }

        /// <summary>
        /// Initializes a new instance of ForegiftDetailData class */
        /// </summary>
	    public ForegiftDetailData() 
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
		    //	Create table H_FOREGIFT_DETAIL and its columns
		    //
		    this.table = new DataTable("H_FOREGIFT_DETAIL");
		    this.table.Columns.Add(H_FOREGIFT_DETAIL_INHOSID, typeof(string));
		    this.table.Columns.Add(H_FOREGIFT_DETAIL_INHOSTIMES, typeof(int));
		    this.table.Columns.Add(H_FOREGIFT_DETAIL_FOREGIFTITEMID, typeof(string));
		    // MONEY is decimal so deposit amounts keep exact cents.
		    this.table.Columns.Add(H_FOREGIFT_DETAIL_MONEY, typeof(decimal));
		    this.table.Columns.Add(H_FOREGIFT_DETAIL_CANCELMARK, typeof(int));
		    this.table.Columns.Add(H_FOREGIFT_DETAIL_OPERATEDATE, typeof(DateTime));
		    this.table.Columns.Add(H_FOREGIFT_DETAIL_OPERATORID, typeof(string));
		    // CURRENTINHOSMARK is added last, so the column order differs from the order of the
		    // constants.
		    this.table.Columns.Add(H_FOREGIFT_DETAIL_CURRENTINHOSMARK, typeof(int));
            
            // build array list for table's primary key
            list = new ArrayList();

		    // The key is INHOSID + INHOSTIMES + CANCELMARK + FOREGIFTITEMID. CANCELMARK is part of
		    // it, so one item in one stay can have one cancelled row and one live row, but two
		    // rows of the same item, stay and mark throw ConstraintException.
		    this.col = this.table.Columns[H_FOREGIFT_DETAIL_INHOSID];
            list.Add(col);
		    this.col = this.table.Columns[H_FOREGIFT_DETAIL_INHOSTIMES];
            list.Add(col);
		    this.col = this.table.Columns[H_FOREGIFT_DETAIL_CANCELMARK];
            list.Add(col);
		    this.col = this.table.Columns[H_FOREGIFT_DETAIL_FOREGIFTITEMID];
            list.Add(col);

		    // assign primary key to DataTable
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

		    // add table to tables collection
		    this.Tables.Add(this.table);
	    }
	    #endregion
    }
}
