using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
    /// <summary>
    /// 医疗科室.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class OfficeData : DataSet 
    {

		#region Constants
        /// <summary>
        /// 科室ID
        /// </summary>
	    public const string T_OFFICE_OFFICEID = "OFFICEID";
        /// <summary>
        /// 本位码
        /// </summary>
	    public const string T_OFFICE_CODENO = "CODENO";
        /// <summary>
        /// 拼音码
        /// </summary>
	    public const string T_OFFICE_SPELLNO = "SPELLNO";
        /// <summary>
        /// 自定义码
        /// </summary>
	    public const string T_OFFICE_CUSTOMNO = "CUSTOMNO";
        /// <summary>
        /// 五笔码
        /// </summary>
	    public const string T_OFFICE_STROKENO = "STROKENO";
        /// <summary>
        /// 科室
        /// </summary>
	    public const string T_OFFICE_OFFICE = "OFFICE";
        /// <summary>
        /// 病区分区（1：内科；2：外科；3：妇产科）
        /// </summary>
	    public const string T_OFFICE_DISEASEAREA = "DISEASEAREA";
        /// <summary>
        /// 床位数
        /// </summary>
	    public const string T_OFFICE_BEDAMOUNT = "BEDAMOUNT";
        /// <summary>
        /// 限额
        /// </summary>
	    public const string T_OFFICE_LIMITFUND = "LIMITFUND";
        /// <summary>
        /// 科室类别（001:科室;002:虚拟;）
        /// </summary>
	    public const string T_OFFICE_OFFICETYPE = "OFFICETYPE";
        /// <summary>
        /// 科室类型
        /// </summary>
	    public const string T_OFFICE_DEPARTMENT = "DEPARTMENT";
        /// <summary>
        /// 所在位置
        /// </summary>
	    public const string T_OFFICE_POSITION = "POSITION";
        /// <summary>
        /// 父节点
        /// </summary>
	    public const string T_OFFICE_PARENTID = "PARENTID";
        /// <summary>
        /// 服务对象
        /// </summary>
	    public const string T_OFFICE_SERVICEOBJECT = "SERVICEOBJECT";
        /// <summary>
        /// 说明
        /// </summary>
	    public const string T_OFFICE_EXPLANATION = "EXPLANATION";
        /// <summary>
        /// 工作性质
        /// </summary>
	    public const string T_OFFICE_WORKKIND = "WORKKIND";
        /// <summary>
        /// 有无子结点
        /// </summary>
	    public const string T_OFFICE_HASCHILD = "HASCHILD";
        /// <summary>
        /// 工作地址
        /// </summary>
        public const string T_REGISTER_INFO_OFFICEADDRESS = "OFFICEADDRESS";
        /// <summary>
        /// 预约诊间
        /// </summary>
	    public const string T_OFFICE_LINK = "LINK";
        /// <summary>
        /// 失效标记
        /// </summary>
	    public const string T_OFFICE_STOPFLAG = "STOPFLAG";
        /// <summary>
        /// 失效时间
        /// </summary>
	    public const string T_OFFICE_STOPDATE = "STOPDATE";
        /// <summary>
        /// 操作员
        /// </summary>
	    public const string T_OFFICE_STOPOPERATOR = "STOPOPERATOR";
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
        private OfficeData (SerializationInfo info, StreamingContext context) : base(info, context)
        { 
        }

        /// <summary>
        /// Initializes a new instance of OfficeData class */
        /// </summary>
	    public OfficeData() 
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
		    //	Create table T_OFFICE and its columns
		    //
		    this.table = new DataTable("T_OFFICE");
		    this.table.Columns.Add(T_OFFICE_OFFICEID, typeof(string));
		    this.table.Columns.Add(T_OFFICE_CODENO, typeof(string));
		    this.table.Columns.Add(T_OFFICE_SPELLNO, typeof(string));
		    this.table.Columns.Add(T_OFFICE_CUSTOMNO, typeof(string));
		    this.table.Columns.Add(T_OFFICE_STROKENO, typeof(string));
		    this.table.Columns.Add(T_OFFICE_OFFICE, typeof(string));
		    this.table.Columns.Add(T_OFFICE_DISEASEAREA, typeof(string));
		    // BEDAMOUNT, PARENTID and HASCHILD are decimal even though they read as counts, IDs or
		    // flags; stored values must convert to decimal.
		    this.table.Columns.Add(T_OFFICE_BEDAMOUNT, typeof(decimal));
		    this.table.Columns.Add(T_OFFICE_LIMITFUND, typeof(decimal));
		    this.table.Columns.Add(T_OFFICE_OFFICETYPE, typeof(string));
		    this.table.Columns.Add(T_OFFICE_DEPARTMENT, typeof(string));
		    this.table.Columns.Add(T_OFFICE_POSITION, typeof(string));
		    this.table.Columns.Add(T_OFFICE_PARENTID, typeof(decimal));
		    this.table.Columns.Add(T_OFFICE_SERVICEOBJECT, typeof(string));
		    this.table.Columns.Add(T_OFFICE_EXPLANATION, typeof(string));
		    this.table.Columns.Add(T_OFFICE_WORKKIND, typeof(string));
		    this.table.Columns.Add(T_OFFICE_HASCHILD, typeof(decimal));
            // This constant has a T_REGISTER_INFO prefix but adds the OFFICEADDRESS column to
            // T_OFFICE.
            this.table.Columns.Add(T_REGISTER_INFO_OFFICEADDRESS, typeof(string));
		    this.table.Columns.Add(T_OFFICE_LINK, typeof(int));
		    this.table.Columns.Add(T_OFFICE_STOPFLAG, typeof(string));
		    this.table.Columns.Add(T_OFFICE_STOPDATE, typeof(DateTime));
		    this.table.Columns.Add(T_OFFICE_STOPOPERATOR, typeof(string));
            
            // build array list for table's primary key
            list = new ArrayList();

		    // OFFICEID alone is the key, so each department appears once and may not be null.
		    this.col = this.table.Columns[T_OFFICE_OFFICEID];
            list.Add(col);

		    // assign primary key to DataTable
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

		    // add table to tables collection
		    this.Tables.Add(this.table);
	    }
	    #endregion
    }
}
