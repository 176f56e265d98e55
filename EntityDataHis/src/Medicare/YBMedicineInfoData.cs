/*
 * Defines a DataSet that holds a single table, YB_MEDICINE_INFO, for medicine catalogue rows. The
 * public constructor calls BuildDataTables, which adds 37 typed columns named by the string
 * constants below, makes AKA060 the primary key and adds the table to Tables. Callers can reach
 * columns through these constants, and each constant's value is its own suffix. The
 * deserialization constructor hands off to DataSet and does not run BuildDataTables, so on that
 * path the private table, col and list fields stay null and the table is reachable only through
 * Tables.
 */
namespace EntityData.His.Medicare 
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// 药品目录字典(YBMedicineInfoData).
    /// </summary>
    [Serializable()]	
    [DesignerCategoryAttribute("Code")]	
    public class YBMedicineInfoData : System.Data.DataSet 
    {
        #region 构造函数
        /// <summary>
        /// Each instance builds its own new table, so no two instances share rows.
        /// </summary>
        public YBMedicineInfoData()
        {
            this.BuildDataTables();
        }

		/// <summary>
		/// Serves binary deserialization, where base(info, context) restores the schema and rows
		/// from the stream instead of BuildDataTables building them.
		/// </summary>
		private YBMedicineInfoData(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
		}
        #endregion
        
        #region YBMedicineInfoData
        private void BuildDataTables()
        {
            // Only the public constructor calls this method. A second call on the same instance
            // would make Tables.Add meet a second table named YB_MEDICINE_INFO and throw
            // DuplicateNameException.
            table = new DataTable("YB_MEDICINE_INFO");
            table.Columns.Add(YB_MEDICINE_INFO_AAE011, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AAE013, typeof(String));
            // AAE030, AAE031, AAE035 and AAE036 are DateTime; AKA068, AKA071, AKA088, AKC069 and
            // SPECID are decimal; AKA083 is Int32; the other 27 columns are String.
            table.Columns.Add(YB_MEDICINE_INFO_AAE030, typeof(DateTime));
            table.Columns.Add(YB_MEDICINE_INFO_AAE031, typeof(DateTime));
            table.Columns.Add(YB_MEDICINE_INFO_AAE035, typeof(DateTime));
            table.Columns.Add(YB_MEDICINE_INFO_AAE036, typeof(DateTime));
            table.Columns.Add(YB_MEDICINE_INFO_AAE101, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA021, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA032, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA033, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA060, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA061, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA062, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA063, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA064, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA065, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA066, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA067, typeof(String));
            // Holds decimal values, even though the constant for this column has no doc comment of
            // its own.
            table.Columns.Add(YB_MEDICINE_INFO_AKA068, typeof(decimal));
            table.Columns.Add(YB_MEDICINE_INFO_AKA070, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA071,typeof(decimal));
            table.Columns.Add(YB_MEDICINE_INFO_AKA072,typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA073,typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA074, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA075, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA076,typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA077,typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA078,typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA079,typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA080,typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA081,typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA082,typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_AKA083,typeof(Int32));
            table.Columns.Add(YB_MEDICINE_INFO_AKA088, typeof(decimal));
            table.Columns.Add(YB_MEDICINE_INFO_AKC069, typeof(decimal));
            table.Columns.Add(YB_MEDICINE_INFO_AKC321, typeof(String));
            table.Columns.Add(YB_MEDICINE_INFO_SPECID, typeof(decimal));
            // The key columns are collected in an ArrayList and then copied to a DataColumn[],
            // which here holds one element, AKA060.
            this.list = new System.Collections.ArrayList();
            this.col = this.table.Columns[YB_MEDICINE_INFO_AKA060];
            this.list.Add(this.col);                      
            // Setting PrimaryKey makes AKA060 unique and not nullable. Adding a second row with
            // the same AKA060 throws ConstraintException, and adding a row with no AKA060 throws
            // NoNullAllowedException.
            this.table.PrimaryKey = ((System.Data.DataColumn[])(this.list.ToArray(typeof(System.Data.DataColumn))));
            //Add Table
            this.Tables.Add(table);
        }
        /// <summary>
        /// Only BuildDataTables sets this field and the two below it. After deserialization all
        /// three remain null.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        /// <summary>
        /// Holds the key columns only while the PrimaryKey array is being built; nothing else reads
        /// it afterwards.
        /// </summary>
        private System.Collections.ArrayList list;
        #region 字段定义
        /// <summary>
        /// 对应API流水号
        /// </summary>
        public const string YB_MEDICINE_INFO_AAE011 = "AAE011";
        /// <summary>
        /// 对应交易代码
        /// </summary>
        public const string YB_MEDICINE_INFO_AAE013 = "AAE013";
        /// <summary>
        /// 交易开始时间
        /// </summary>
        public const string YB_MEDICINE_INFO_AAE030 = "AAE030";
        /// <summary>
        /// 交易结束时间
        /// </summary>
        public const string YB_MEDICINE_INFO_AAE031 = "AAE031";
        /// <summary>
        /// 操作员开始时间
        /// </summary>
        public const string YB_MEDICINE_INFO_AAE035 = "AAE035";
        /// <summary>
        /// 操作员结束时间
        /// </summary>
        public const string YB_MEDICINE_INFO_AAE036 = "AAE036";
        /// <summary>
        /// 医保机构编码
        /// </summary>
        public const string YB_MEDICINE_INFO_AAE101 = "AAE101";
        /// <summary>
        /// 药品目录批次号
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA021 = "AKA021";
        /// <summary>
        /// 生产厂家编号
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA032 = "AKA032";
        /// <summary>
        /// 品牌名称编码
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA033 = "AKA033";
        /// <summary>
        /// 药品编码
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA060 = "AKA060";
        /// <summary>
        /// 药品名
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA061 = "AKA061";
        /// <summary>
        /// 三级目录编码
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA062 = "AKA062";
        /// <summary>
        /// 三级目录名称
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA063 = "AKA063";
        /// <summary>
        /// 剂型编码
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA064 = "AKA064";
        /// <summary>
        /// 剂型名
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA065 = "AKA065";
        /// <summary>
        /// 药品规格
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA066 = "AKA066";
        /// <summary>
        /// 包装材料
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA067 = "AKA067";
        /// <summary>
        /// Name of the decimal AKA068 column; its value, like every other constant here, equals its
        /// own suffix.
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA068 = "AKA068";
        /// <summary>
        /// 收费类别
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA070 = "AKA070";
        /// <summary>
        /// 分装规格
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA071 = "AKA071";
        /// <summary>
        /// 最小计量单位
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA072 = "AKA072";
        /// <summary>
        /// 药品管理类别
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA073 = "AKA073";
        /// <summary>
        /// 药品居民类别
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA074 = "AKA074";
        /// <summary>
        /// 省及省以下部分医疗保险基金是否支付费用（乙类药
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA075 = "AKA075";
        /// <summary>
        /// 药品化学名称
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA076 = "AKA076";
        /// <summary>
        /// 药品商品名
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA077 = "AKA077";
        /// <summary>
        /// 药品英文名称
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA078 = "AKA078";
        /// <summary>
        /// 批准文号/注册证号
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA079 = "AKA079";
        /// <summary>
        /// 供应商
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA080 = "AKA080";
        /// <summary>
        /// 药品类别编码
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA081 = "AKA081";
        /// <summary>
        /// 药品类别
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA082 = "AKA082";
        /// <summary>
        /// 是否为基本药物
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA083 = "AKA083";
        /// <summary>
        /// 本位码
        /// </summary>
        public const string YB_MEDICINE_INFO_AKA088 = "AKA088";
        /// <summary>
        /// 4位的政府零售指导价
        /// </summary>
        public const string YB_MEDICINE_INFO_AKC069 = "AKC069";
        /// <summary>
        /// 药品剂型备注
        /// </summary>
        public const string YB_MEDICINE_INFO_AKC321 = "AKC321";
        /// <summary>
        /// ID
        /// </summary>
        public const string YB_MEDICINE_INFO_SPECID = "SPECID";
        #endregion
        #endregion
    }
}
