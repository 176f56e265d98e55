using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
    /// <summary>
    /// 医保功能新增——医保其他信息.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class I_BALANCE_OTHERINFOData : DataSet 
    {

		#region Constants
        /// <summary>
        /// 诊断ID
        /// </summary>
	    public const string I_BALANCE_OTHERINFO_DIAGNOSEID = "DIAGNOSEID";
        /// <summary>
        /// 医保属性名
        /// </summary>
	    public const string I_BALANCE_OTHERINFO_ITEMNAME = "ITEMNAME";
        /// <summary>
        /// 医保属性值
        /// </summary>
	    public const string I_BALANCE_OTHERINFO_ITEMVALUE = "ITEMVALUE";
        /// <summary>
        /// 医保类型
        /// </summary>
	    public const string I_BALANCE_OTHERINFO_MEDTYPE = "MEDTYPE";
        /// <summary>
        /// 发票号
        /// </summary>
	    public const string I_BALANCE_OTHERINFO_INVOICEID = "INVOICEID";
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
        private I_BALANCE_OTHERINFOData (SerializationInfo info, StreamingContext context) : base(info, context)
        { 
        }

        /// <summary>
        /// Initializes a new instance of I_BALANCE_OTHERINFOData class */
        /// </summary>
	    public I_BALANCE_OTHERINFOData() 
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
		    //	Create table I_BALANCE_OTHERINFO and its columns
		    //
		    this.table = new DataTable("I_BALANCE_OTHERINFO");
		    this.table.Columns.Add(I_BALANCE_OTHERINFO_DIAGNOSEID, typeof(string));
		    this.table.Columns.Add(I_BALANCE_OTHERINFO_ITEMNAME, typeof(string));
		    this.table.Columns.Add(I_BALANCE_OTHERINFO_ITEMVALUE, typeof(string));
		    // MEDTYPE is an int and is part of the key, so it must be set on every row.
		    this.table.Columns.Add(I_BALANCE_OTHERINFO_MEDTYPE, typeof(int));
		    this.table.Columns.Add(I_BALANCE_OTHERINFO_INVOICEID, typeof(string));
            
            // build array list for table's primary key
            list = new ArrayList();

		    // The key is DIAGNOSEID + ITEMNAME + MEDTYPE: one value per item name per diagnosis
		    // and insurance type. INVOICEID is not in the key, so the same item on two invoices of
		    // one diagnosis collides.
		    this.col = this.table.Columns[I_BALANCE_OTHERINFO_DIAGNOSEID];
            list.Add(col);
		    this.col = this.table.Columns[I_BALANCE_OTHERINFO_ITEMNAME];
            list.Add(col);
		    this.col = this.table.Columns[I_BALANCE_OTHERINFO_MEDTYPE];
            list.Add(col);

		    // assign primary key to DataTable
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

		    // add table to tables collection
		    this.Tables.Add(this.table);
	    }
	    #endregion
    }
}
