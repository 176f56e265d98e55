using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
    /// <summary>
    /// 医疗诊断结果.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class YBExamineInfoData : DataSet 
    {
	    #region Constants
	    /// <summary>
	    /// 就诊ID.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AAA104 = "AAA104";

	    /// <summary>
	    /// 个人编码.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AAE011 = "AAE011";

	    /// <summary>
	    /// 英文名字.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AAE013 = "AAE013";

	    /// <summary>
	    /// 开始日期.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AAE030 = "AAE030";

	    /// <summary>
	    /// 终止日期.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AAE031 = "AAE031";

	    /// <summary>
	    /// 登记日期.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AAE035 = "AAE035";

	    /// <summary>
	    /// 更新时间.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AAE036 = "AAE036";

	    /// <summary>
	    /// 备注.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AAE101 = "AAE101";

	    /// <summary>
	    /// 性别.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA021 = "AKA021";

	    /// <summary>
	    /// 出生日期.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA031 = "AKA031";

	    /// <summary>
	    /// 公民身份号码.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA032 = "AKA032";

	    /// <summary>
	    /// 科别.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA063 = "AKA063";

	    /// <summary>
	    /// 医师编号.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA064 = "AKA064";

	    /// <summary>
	    /// 所属医院.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA065 = "AKA065";

	    /// <summary>
	    /// 操作员姓名.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA066 = "AKA066";

	    /// <summary>
	    /// 自费.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA068 = "AKA068";

	    /// <summary>
	    /// 自负.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA070 = "AKA070";

	    /// <summary>
	    /// 统筹支付.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA071 = "AKA071";

	    /// <summary>
	    /// 起付线类型.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA072 = "AKA072";

	    /// <summary>
	    /// 起付线.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA073 = "AKA073";

	    /// <summary>
	    /// 个人账户支付.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA074 = "AKA074";

	    /// <summary>
	    /// 大额救助支出.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA075 = "AKA075";

	    /// <summary>
	    /// 医疗类别.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA080 = "AKA080";

	    /// <summary>
	    /// 患者类别.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA082 = "AKA082";

	    /// <summary>
	    /// 就诊类型.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA090 = "AKA090";

	    /// <summary>
	    /// 特门病科类别.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA091 = "AKA091";

	    /// <summary>
	    /// 就诊类别.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKA101 = "AKA101";

	    /// <summary>
	    /// 定点医疗机构结算标志.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_AKC069 = "AKC069";

	    /// <summary>
	    /// 医药费总额.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_ZKA001 = "ZKA001";

	    /// <summary>
	    /// 就诊序列号.
	    /// </summary>
	    public const string YB_EXAMINE_INFO_ZKA004 = "ZKA004";

	    #endregion
      
		#region Declarations
		/// <summary>
		/// These three fields are used only while BuildDataTables runs and hold the last table,
		/// column and key list it built.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

	    #region Constructors
        /// <summary>
        /// Deserialization constructor; DataSet restores its tables from the stream, so
        /// BuildDataTables is not called here and the table is not rebuilt twice.
        /// </summary>
        private YBExamineInfoData (SerializationInfo info, StreamingContext context) : base(info, context)
        { 
        }

        /// <summary>
        /// Initializes a new instance of YBExamineInfoData class */
        /// </summary>
	    public YBExamineInfoData() 
	    {
		    // The table and its key exist from construction, so callers can add rows right away.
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
		    //	Create table YB_EXAMINE_INFO and its columns
		    //
		    this.table = new DataTable("YB_EXAMINE_INFO");
		    this.table.Columns.Add(YB_EXAMINE_INFO_AAA104, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AAE011, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AAE013, typeof(string));
		    // The four date columns are DateTime, so rows must hold real dates or DBNull, not
		    // strings.
		    this.table.Columns.Add(YB_EXAMINE_INFO_AAE030, typeof(DateTime));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AAE031, typeof(DateTime));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AAE035, typeof(DateTime));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AAE036, typeof(DateTime));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AAE101, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA021, typeof(string));
		    // Birth date (AKA031) is stored as a string here, unlike the DateTime columns above.
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA031, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA032, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA063, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA064, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA065, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA066, typeof(string));
		    // Money columns use decimal so amounts keep exact cents when summed.
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA068, typeof(decimal));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA070, typeof(decimal));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA071, typeof(decimal));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA072, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA073, typeof(decimal));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA074, typeof(decimal));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA075, typeof(decimal));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA080, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA082, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA090, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA091, typeof(string));
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKA101, typeof(string));
		    // AKC069 is a decimal column even though the name reads as a settlement flag; values
		    // must convert to decimal.
		    this.table.Columns.Add(YB_EXAMINE_INFO_AKC069, typeof(decimal));
		    this.table.Columns.Add(YB_EXAMINE_INFO_ZKA001, typeof(decimal));
		    this.table.Columns.Add(YB_EXAMINE_INFO_ZKA004, typeof(string));

            // build array list for table's primary key
            list = new ArrayList();

		    // The only key column is AKA090, so the table holds at most one row per AKA090 value;
		    // a second row with the same value throws ConstraintException, and the column may not
		    // be null.
		    this.col = this.table.Columns[YB_EXAMINE_INFO_AKA090];
            list.Add(col);

		    // assign primary key to DataTable
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

		    // add table to tables collection
		    this.Tables.Add(this.table);
	    }
	    #endregion
    }
}
