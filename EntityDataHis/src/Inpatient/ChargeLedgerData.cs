using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
    /// <summary>
    /// 住院收费统计表.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class ChargeLedgerData : DataSet 
    {

		#region Constants
        /// <summary>
        ///处方主键
        /// </summary>
	    public const string D_Charge_Iedger_OrderID = "ORDERID";
        /// <summary>
        ///发票号
        /// </summary>
	    public const string D_Charge_Iedger_InvoiceID = "INVOICEID";
        /// <summary>
        ///处方类型
        /// </summary>
	    public const string D_Charge_Iedger_RecipeType = "RECIPETYPE";
        /// <summary>
        ///诊断ID
        /// </summary>
	    public const string D_Charge_Iedger_SubjectID = "SUBJECTID";
        /// <summary>
        ///摘要
        /// </summary>
	    public const string D_Charge_Iedger_Summary = "SUMMARY";
        /// <summary>
        ///金额
        /// </summary>
	    public const string D_Charge_Iedger_Money = "MONEY";
        /// <summary>
        ///选中
        /// </summary>
	    public const string D_Charge_Iedger_PitchOn = "PITCHON";
        /// <summary>
        ///执行科室
        /// </summary>
	    public const string D_Charge_Iedger_EXECOFFICE = "EXECOFFICE";
        /// <summary>
        ///药品不管是中药还是西药都有一个单独编号
        /// </summary>
	    public const string D_Charge_Iedger_ECIPENUM = "ECIPENUM";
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
        private ChargeLedgerData (SerializationInfo info, StreamingContext context) : base(info, context)
        { 
        }

        /// <summary>
        /// Initializes a new instance of ChargeLedgerData class */
        /// </summary>
	    public ChargeLedgerData() 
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
		    //	Create table D_CHARGE_REPORT and its columns
		    //
		    this.table = new DataTable("D_CHARGE_REPORT");
		    this.table.Columns.Add(D_Charge_Iedger_OrderID, typeof(string));
		    this.table.Columns.Add(D_Charge_Iedger_InvoiceID, typeof(string));
		    this.table.Columns.Add(D_Charge_Iedger_RecipeType, typeof(string));
		    this.table.Columns.Add(D_Charge_Iedger_SubjectID, typeof(string));
		    this.table.Columns.Add(D_Charge_Iedger_Summary, typeof(string));
		    this.table.Columns.Add(D_Charge_Iedger_Money, typeof(decimal));
		    // PITCHON is a bool column so it can hold a checkbox selection state.
		    this.table.Columns.Add(D_Charge_Iedger_PitchOn, typeof(bool));
		    this.table.Columns.Add(D_Charge_Iedger_EXECOFFICE, typeof(string));
		    this.table.Columns.Add(D_Charge_Iedger_ECIPENUM, typeof(string));
            
            // build array list for table's primary key
            list = new ArrayList();

		    // ORDERID alone is the key, so each recipe appears once; its amounts must be combined
		    // into one row, not added as several.
		    this.col = this.table.Columns[D_Charge_Iedger_OrderID];
            list.Add(col);

		    // assign primary key to DataTable
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

		    // add table to tables collection
		    this.Tables.Add(this.table);
	    }
	    #endregion
    }
}
