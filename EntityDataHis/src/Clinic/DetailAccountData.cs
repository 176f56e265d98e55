/*
 * Defines a DataSet for the itemised charges of outpatient orders. Its single table,
 * D_DETAIL_ACCOUNT, holds one row per charged item with quantity, prices, settlement, insurance
 * split, invoice and suspended-bill data. Each public constant names one column, and
 * BuildDataTables adds every one of them with a fixed type when the public constructor runs. No
 * primary key is set, so duplicate rows are accepted and Rows.Find cannot be used. The object also
 * carries a PatientInfoData and an EcipeMedicineData through two properties; these are plain
 * fields, not members of Tables.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace EntityData.His.Clinic
{ 
	/// <summary>
	///		订单经济核算信息
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class DetailAccountData : DataSet
	{
        /// <summary>
        /// 处方订单号
        /// </summary>
        public const string D_DETAIL_ACCOUNT_ORDERID = "ORDERID";
        /// <summary>
        /// 明细帐目ID
        /// </summary>
        public const string D_DETAIL_ACCOUNT_DETAILACCOUNTID = "DETAILACCOUNTID";
        /// <summary>
        /// 发票使用清单ID，发票日结DATA后查数据库
        /// </summary>
        public const string D_DETAIL_ACCOUNT_INVOICEID = "INVOICEID";
        /// <summary>
        /// 药品、非药品内部ID
        /// </summary>
        public const string D_DETAIL_ACCOUNT_ITEMID = "ITEMID";
        /// <summary>
        /// 收费名称
        /// </summary>
        public const string D_DETAIL_ACCOUNT_CHARGEITEM = "CHARGEITEM";
        /// <summary>
        /// 计价单位，盒、瓶
        /// </summary>
        public const string D_DETAIL_ACCOUNT_UNIT = "UNIT";
        /// <summary>
        /// 数量
        /// </summary>
        public const string D_DETAIL_ACCOUNT_AMOUNT = "AMOUNT";
        /// <summary>
        /// 实有数量
        /// </summary>
        public const string D_DETAIL_ACCOUNT_EXISTINAMOUNT = "EXISTINGAMOUNT";
        /// <summary>
        /// 总价
        /// </summary>
        public const string D_DETAIL_ACCOUNT_MONEY = "MONEY";
        /// <summary>
        /// 门诊诊断ID
        /// </summary>
        public const string D_DETAIL_ACCOUNT_DIAGNOSEID = "DIAGNOSEID";
        /// <summary>
        /// Unit price column, typed Decimal. The total lives separately in MONEY, and nothing here
        /// keeps MONEY equal to UNITPRICE times AMOUNT. As with every constant, the string is the
        /// column name, not the identifier: D_DETAIL_ACCOUNT_EXISTINAMOUNT above maps to
        /// EXISTINGAMOUNT.
        /// </summary>
        public const string D_DETAIL_ACCOUNT_UNITPRICE = "UNITPRICE";

        /// <summary>
        /// 操作时间
        /// </summary>
        public const string D_DETAIL_ACCOUNT_OPERATEDATE = "OPERATEDATE";
        /// <summary>
        /// 操作员
        /// </summary>
        public const string D_DETAIL_ACCOUNT_OPERATORID = "OPERATORID";

        /// <summary>
        /// 超标标志
        /// </summary>
        public const string D_DETAIL_ACCOUNT_OVERTYPE = "OVERTYPE";

        /// <summary>
        /// 报销费用
        /// </summary>
        public const string D_DETAIL_ACCOUNT_BILLFEE = "BILLFEE";

		/// <summary>
		/// 自费金额
		/// </summary>
		public const string D_DETAIL_ACCOUNT_SELFMONEY = "SELFMONEY";	
		
		/// <summary>
		/// Registration ID column, a string, which ties a charge row to its registration record.
		/// </summary>
		public const string D_DETAIL_ACCOUNT_REGISTERID = "REGISTERID";
		
		/// <summary>
        /// 病历号
		/// </summary>
		public const string D_DETAIL_ACCOUNT_CARDID = "CARDID";			
		
		/// <summary>
        /// 执行科室ID
		/// </summary>
		public const string D_DETAIL_ACCOUNT_EXECOFFICEID = "EXECOFFICEID";
      

		/// <summary>
		/// 处方结算标志
		/// </summary>
		public const string D_DETAIL_ACCOUNT_BALANCEMARK = "BALANCEMARK";
 
		/// <summary>
		/// 发药单号
		/// </summary>
		public const string D_DETAIL_ACCOUNT_OPERATEORDERID = "OPERATEORDERID";
 
		/// <summary>
		/// 药品发药单位名称
		/// </summary>
		public const string D_DETAIL_ACCOUNT_UNITENAME = "UNITENAME";
 
		/// <summary>
		/// 药品发药单位编码
		/// </summary>
		public const string D_DETAIL_ACCOUNT_UNITECODE = "UNITECODE";
 
		/// <summary>
		/// 结算方式
		/// </summary>
		public const string D_DETAIL_ACCOUNT_BALANCEMODE = "BALANCEMODE";
		
		/// <summary>
		/// 统筹支付金额，由医保返回
		/// </summary>
		public const string D_DETAIL_ACCOUNT_ACCOUNTDEFRAY = "ACCOUNTDEFRAY";
		
		/// <summary>
		/// 优惠支付金额，由医保返回
		/// </summary>
		public const string D_DETAIL_ACCOUNT_DISCOUNTDEFRAY = "DISCOUNTDEFRAY";
		
		/// <summary>
		/// 现金支付金额，由医保返回
		/// </summary>
		public const string D_DETAIL_ACCOUNT_CASHDEFRAY = "CASHDEFRAY";

        /// <summary>
        /// 退号标记
        /// </summary>
        public const string D_DETAIL_ACCOUNT_CANCELMARK = "CANCELMARK";
		
		/// <summary>
		/// Prescription number column, a string. It is added near the end of BuildDataTables, so
		/// column order in the table differs from the order of these constants.
		/// </summary>
		public const string D_DETAIL_ACCOUNT_CODENO = "CODENO";
 
		/// <summary>
		/// 挂号科室
		/// </summary>
		public const string D_DETAIL_ACCOUNT_REGISTEROFFICE = "REGISTEROFFICE";
 
		/// <summary>
		/// 挂号科室ID
		/// </summary>
		public const string D_DETAIL_ACCOUNT_REGISTEROFFICEID = "REGISTEROFFICEID";
 
		/// <summary>
		/// 医师名称
		/// </summary>
		public const string D_DETAIL_ACCOUNT_DOCTOR = "DOCTOR";
 
		/// <summary>
		/// 医师ID
		/// </summary>
		public const string D_DETAIL_ACCOUNT_DOCTORID = "DOCTORID";
 
		/// <summary>
		/// 勾选栏
		/// </summary>
		public const string D_DETAIL_ACCOUNT_PITCHON = "PITCHON";
 
		/// <summary>
		/// 处方摘要
		/// </summary>
		public const string D_DETAIL_ACCOUNT_SUMMARY = "SUMMARY";
 
		/// <summary>
		/// 疾病种类ID
		/// </summary>
		public const string D_DETAIL_ACCOUNT_SICKTYPEID = "SICKTYPEID";
 
		/// <summary>
		/// 疾病种类
		/// </summary>
		public const string D_DETAIL_ACCOUNT_SICKTYPE = "SICKTYPE";
 
		/// <summary>
		/// 医保类型
		/// </summary>
		public const string D_DETAIL_ACCOUNT_MEDICARETYPE = "MEDICARETYPE";
 
		/// <summary>
		/// 退费标记
		/// </summary>
		public const string D_DETAIL_ACCOUNT_ESCAPECHARGEMARK = "ESCAPECHARGEMARK";
 
		/// <summary>
		/// 医保初始统筹支付
		/// </summary>
		public const string D_DETAIL_ACCOUNT_ACCOUNTBALANCE = "ACCOUNTBALANCE";
 
		/// <summary>
		/// 更改前数量
		/// </summary>
		public const string D_DETAIL_ACCOUNT_OLDAMOUNT = "OLDAMOUNT";
 
		/// <summary>
		/// 挂单号
		/// </summary> 
		public const string D_DETAIL_ACCOUNT_HANGID = "HANGID";
 
		/// <summary>
		/// 挂单处方号
		/// </summary>
		public const string D_DETAIL_ACCOUNT_HANGITEMID = "HANGITEMID";
 
		/// <summary>
		/// 挂单时间 
		/// </summary>
		public const string D_DETAIL_ACCOUNT_HANGTIME = "HANGTIME";
 
		/// <summary>
		/// 发药科室
		/// </summary>
		public const string T_OFFICE_OFFICE = "OFFICE";
 
		/// <summary>
		/// 更改前金额 
		/// </summary>
		public const string D_DETAIL_ACCOUNT_OLDMONEY = "OLDMONEY";
 
		/// <summary>
		/// 更改前自费金额 
		/// </summary>
		public const string D_DETAIL_ACCOUNT_OLDSELFMONEY = "OLDSELFMONEY";
		
		/// <summary>
		/// 发票项目
		/// </summary>
		public const string D_DETAIL_ACCOUNT_INVOICEITEM = "INVOICEITEM";
		
		/// <summary>
		/// 药品类型 -- 电子处方专用(西药、中成药、中草药)
		/// </summary>
		public const string D_DETAIL_ACCOUNT_ECIPENUM = "ECIPENUM"; 

		/// <summary>
		/// 更改前处方 -- 电子处方专用
		/// </summary>
		public const string D_DETAIL_ACCOUNT_OLDORDER = "OLDORDERID"; 

		/// <summary>
		/// 处方内部流水号 -- 电子处方专用
		/// </summary>
		public const string D_DETAIL_ACCOUNT_CLINICRECIPEID = "CLINICRECIPEID";    

		/// <summary>
		/// 窗口ID
		/// </summary>
		public const string D_DETAIL_ACCOUNT_WINDOWID = "WINDOWID";
 
		/// <summary>
		/// 检验项目序列号
		/// </summary>
		public const string D_DETAIL_ACCOUNT_LISITEM = "LISITEM";

		/// <summary>
		/// Both the identifier and the column name spell FlAG with a lowercase l. Code should use
		/// this constant rather than retype the name. The column is Int32 with no default value.
		/// </summary>
		public const string D_DETAIL_ACCOUNT_INVOICEIDFlAG = "INVOICEIDFlAG";

        /// <summary>
        /// Boolean column with no default. A new row holds DBNull here until a value is set, and
        /// casting it to bool before then throws.
        /// </summary>
        public const string D_DETAIL_ACCOUNT_INVOICEIDIS = "INVOICEIDIS";

        /// <summary>
        /// Item sequence number, typed Int32, with no default, so rows are not numbered
        /// automatically.
        /// </summary>
        public const string D_DETAIL_ACCOUNT_SORTID = "SORTID";

        /// <summary>
        /// Transaction serial number and insurance upload time. Both are string columns, so
        /// UPLOADTIME keeps whatever text is written rather than a DateTime value.
        /// </summary>
        public const string D_DETAIL_ACCOUNT_TRANSNUMBER = "TRANSNUMBER";
        public const string D_DETAIL_ACCOUNT_UPLOADTIME = "UPLOADTIME";

        /// <summary>
        /// Settlement state (Int32), charge date (DateTime) and charging operator. The build
        /// comment gives 1 as settled and 0 as the default, but the column sets no DefaultValue. A
        /// new row therefore starts with DBNull in BALANCESTATE, not 0.
        /// </summary>
        public const string D_DETAIL_ACCOUNT_BALANCESTATE = "BALANCESTATE";
        public const string D_DETAIL_ACCOUNT_BALANCEDATE = "BALANCEDATE";
        public const string D_DETAIL_ACCOUNT_BALANCEOPERATOR = "BALANCEOPERATOR";

        /// <summary>
        /// Invoice date (DateTime) and invoice operator. These become the last two columns of the
        /// table.
        /// </summary>
        public const string D_DETAIL_ACCOUNT_INVOICEDATE = "INVOICEDATE";
        public const string D_DETAIL_ACCOUNT_INVOICEOPERATOR = "INVOICEOPERATOR";

        /// <summary>
        /// Patient data that travels with the charge rows. The setter stores whatever it is given,
        /// including null, with no checks. It keeps the same object reference the caller passed in.
        /// </summary>
        public EntityData.His.Common.PatientInfoData PatientData
        {
            get { return patientInfoData; }
            set
            {
                patientInfoData = value;
            }
        }
        /// <summary>
        /// This initializer runs for both constructors, so every instance, including a deserialized
        /// one, starts with its own new PatientInfoData. The value lives only in this field and is
        /// not one of the DataSet's tables.
        /// </summary>
        private EntityData.His.Common.PatientInfoData patientInfoData = new EntityData.His.Common.PatientInfoData();

        /// <summary>
        /// Electronic prescription medicine data carried with the charges. It has the same plain
        /// get and set as PatientData, with no null check.
        /// </summary>
        public EcipeMedicineData ecipeMedicineData
        {
            get { return ecipeMedicine; }
            set
            {
                ecipeMedicine = value;
            }
        }
        /// <summary>
        /// Each instance starts with a new EcipeMedicineData, so the property is non-null unless a
        /// caller assigns null.
        /// </summary>
        private EcipeMedicineData ecipeMedicine = new EcipeMedicineData();
        /// <summary>
        /// Points at the D_DETAIL_ACCOUNT table once BuildDataTables has run. The serialization
        /// constructor never assigns it, so code running on such an instance must reach the table
        /// through Tables instead.
        /// </summary>
        private DataTable table;

		/// <summary>
		/// 用于DataSet的Remoting传输的构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private DetailAccountData(SerializationInfo info, StreamingContext context) : base(info,context)
		{

		}

		/// <summary>
		/// 标准DataSet构造函数
		/// </summary>
        public DetailAccountData()
		{
			// Builds the single table so it exists before any caller can add rows. Without this
			// call the set would have no tables.
			BuildDataTables();

        }

        /// <summary>
        /// 构建数据表
        /// </summary>
        private void BuildDataTables()
        {
            // The table name is the key for Tables["D_DETAIL_ACCOUNT"]. Five Decimal columns get
            // DefaultValue 0: ACCOUNTDEFRAY, DISCOUNTDEFRAY, CASHDEFRAY, ACCOUNTBALANCE and
            // BILLFEE. A new row holds 0 in those cells, while other Decimal columns such as MONEY
            // start as DBNull. For example, after NewRow, (decimal)row[BILLFEE] yields 0, but
            // (decimal)row[MONEY] throws until a value is stored.
            table = new System.Data.DataTable("D_DETAIL_ACCOUNT");

            // 处方订单号
            table.Columns.Add(D_DETAIL_ACCOUNT_ORDERID, typeof(System.String));
            // 发票明细ID
            table.Columns.Add(D_DETAIL_ACCOUNT_DETAILACCOUNTID, typeof(System.String));
            // 发票ID
            table.Columns.Add(D_DETAIL_ACCOUNT_INVOICEID, typeof(System.String));
            // 药品 内部ID
            table.Columns.Add(D_DETAIL_ACCOUNT_ITEMID, typeof(System.String));
            // 项目名称
            table.Columns.Add(D_DETAIL_ACCOUNT_CHARGEITEM, typeof(System.String));
            // 单位
            table.Columns.Add(D_DETAIL_ACCOUNT_UNIT, typeof(System.String));
            // 数量
            table.Columns.Add(D_DETAIL_ACCOUNT_AMOUNT, typeof(System.Decimal));
            // 实有数量
            table.Columns.Add(D_DETAIL_ACCOUNT_EXISTINAMOUNT, typeof(System.Decimal));
            // 总价
            table.Columns.Add(D_DETAIL_ACCOUNT_MONEY, typeof(System.Decimal));
            // 门诊诊断ID
            table.Columns.Add(D_DETAIL_ACCOUNT_DIAGNOSEID, typeof(System.String));
            // 单价
            table.Columns.Add(D_DETAIL_ACCOUNT_UNITPRICE, typeof(System.Decimal));

            #region 以下项重要

            // 操作日期
            table.Columns.Add(D_DETAIL_ACCOUNT_OPERATEDATE, typeof(System.DateTime));
            // 操作员
            table.Columns.Add(D_DETAIL_ACCOUNT_OPERATORID, typeof(System.String));

            // 超标类型
            table.Columns.Add(D_DETAIL_ACCOUNT_OVERTYPE, typeof(System.Decimal));
            // 自费金额
            table.Columns.Add(D_DETAIL_ACCOUNT_SELFMONEY, typeof(System.Decimal));
            // 挂号ID
            table.Columns.Add(D_DETAIL_ACCOUNT_REGISTERID, typeof(System.String));
            // 病人ID
            table.Columns.Add(D_DETAIL_ACCOUNT_CARDID, typeof(System.String));
            // 执行科室ID
            table.Columns.Add(D_DETAIL_ACCOUNT_EXECOFFICEID, typeof(System.String));
            // 结算标记
            table.Columns.Add(D_DETAIL_ACCOUNT_BALANCEMARK, typeof(System.String));

            // 西药处方ID -- 计价清单上，药品的ID
            table.Columns.Add(D_DETAIL_ACCOUNT_OPERATEORDERID, typeof(System.String));

            // 药品发药单位名称
            table.Columns.Add(D_DETAIL_ACCOUNT_UNITENAME, typeof(System.String));
            // 药品发药单位编码
            table.Columns.Add(D_DETAIL_ACCOUNT_UNITECODE, typeof(System.String));
            // 结算方式
            table.Columns.Add(D_DETAIL_ACCOUNT_BALANCEMODE, typeof(System.String));

            // 退号标记
            table.Columns.Add(D_DETAIL_ACCOUNT_CANCELMARK, typeof(System.Decimal));
            // 挂号科室
            table.Columns.Add(D_DETAIL_ACCOUNT_REGISTEROFFICE, typeof(System.String));
            // 挂号科室ID
            table.Columns.Add(D_DETAIL_ACCOUNT_REGISTEROFFICEID, typeof(System.String));
            // 医师姓名
            table.Columns.Add(D_DETAIL_ACCOUNT_DOCTOR, typeof(System.String));
            // 医师ID
            table.Columns.Add(D_DETAIL_ACCOUNT_DOCTORID, typeof(System.String));
            // 是否挑选
            table.Columns.Add(D_DETAIL_ACCOUNT_PITCHON, typeof(System.Boolean));
            // 处方摘要
            table.Columns.Add(D_DETAIL_ACCOUNT_SUMMARY, typeof(System.String));
            // 疾病种类
            table.Columns.Add(D_DETAIL_ACCOUNT_SICKTYPEID, typeof(System.String));
            // 疾病种类
            table.Columns.Add(D_DETAIL_ACCOUNT_SICKTYPE, typeof(System.String));
            // 医保类型(1医保2铁路3劳动)
            table.Columns.Add(D_DETAIL_ACCOUNT_MEDICARETYPE, typeof(System.String));
            // 药品退药标记
            table.Columns.Add(D_DETAIL_ACCOUNT_ESCAPECHARGEMARK, typeof(System.Int32));
            // 统筹支付, 自费 优惠支付
            // 医保中心返回的结果： 统筹支付金额
            table.Columns.Add(D_DETAIL_ACCOUNT_ACCOUNTDEFRAY, typeof(System.Decimal)).DefaultValue = 0;
            // 医保中心返回的结果： 优惠支付金额
            table.Columns.Add(D_DETAIL_ACCOUNT_DISCOUNTDEFRAY, typeof(System.Decimal)).DefaultValue = 0;
            // 医保中心返回的结果： 自付金额
            table.Columns.Add(D_DETAIL_ACCOUNT_CASHDEFRAY, typeof(System.Decimal)).DefaultValue = 0;


            // 医保初始统筹支付
            table.Columns.Add(D_DETAIL_ACCOUNT_ACCOUNTBALANCE, typeof(System.Decimal)).DefaultValue = 0;
            // 报销费用
            table.Columns.Add(D_DETAIL_ACCOUNT_BILLFEE, typeof(System.Decimal)).DefaultValue = 0;
            // 更改前数量
            table.Columns.Add(D_DETAIL_ACCOUNT_OLDAMOUNT, typeof(System.Decimal));
            // 更改前金额
            table.Columns.Add(D_DETAIL_ACCOUNT_OLDMONEY, typeof(System.Decimal));
            // 更改前自费金额
            table.Columns.Add(D_DETAIL_ACCOUNT_OLDSELFMONEY, typeof(System.Decimal));


            // 检验项目序列号
            table.Columns.Add(D_DETAIL_ACCOUNT_LISITEM, typeof(System.String));
            // 挂单号
            table.Columns.Add(D_DETAIL_ACCOUNT_HANGID, typeof(System.String));
            // 挂单处方号
            table.Columns.Add(D_DETAIL_ACCOUNT_HANGITEMID, typeof(System.String));
            // 挂单时间
            table.Columns.Add(D_DETAIL_ACCOUNT_HANGTIME, typeof(System.DateTime));


            // 发药科室
            table.Columns.Add(T_OFFICE_OFFICE, typeof(System.String));
            // 药品剂型
            table.Columns.Add(D_DETAIL_ACCOUNT_ECIPENUM, typeof(System.String));

            // 更改前处方编码
            table.Columns.Add(D_DETAIL_ACCOUNT_OLDORDER, typeof(System.String));
            // 处方内部流水号
            table.Columns.Add(D_DETAIL_ACCOUNT_CLINICRECIPEID, typeof(System.String));
            // 发票项目
            table.Columns.Add(D_DETAIL_ACCOUNT_INVOICEITEM, typeof(System.String));
            // 处方编号
            table.Columns.Add(D_DETAIL_ACCOUNT_CODENO, typeof(System.String));
            // 支付窗口名称
            table.Columns.Add(D_DETAIL_ACCOUNT_WINDOWID, typeof(System.String));
            // 发票使用清单ID状态标识(判断费用为空时才写入发票ID)
            table.Columns.Add(D_DETAIL_ACCOUNT_INVOICEIDFlAG, typeof(System.Int32));
            // Boolean column with no default value. Like PITCHON, it holds DBNull on a new row
            // until it is set explicitly.
            table.Columns.Add(D_DETAIL_ACCOUNT_INVOICEIDIS, typeof(System.Boolean));
            // 项目序号
            table.Columns.Add(D_DETAIL_ACCOUNT_SORTID, typeof(System.Int32));
            // 事务流水号
            table.Columns.Add(D_DETAIL_ACCOUNT_TRANSNUMBER, typeof(System.String));
            // 医保上传时间
            table.Columns.Add(D_DETAIL_ACCOUNT_UPLOADTIME, typeof(System.String));
            // 结算状态 1-已结算 默认0
            table.Columns.Add(D_DETAIL_ACCOUNT_BALANCESTATE, typeof(System.Int32));
            // 收费日期
            table.Columns.Add(D_DETAIL_ACCOUNT_BALANCEDATE, typeof(System.DateTime));
            // 收费人员
            table.Columns.Add(D_DETAIL_ACCOUNT_BALANCEOPERATOR, typeof(System.String));
            // 发票日期
            table.Columns.Add(D_DETAIL_ACCOUNT_INVOICEDATE, typeof(System.DateTime));
            // 发票人员
            table.Columns.Add(D_DETAIL_ACCOUNT_INVOICEOPERATOR, typeof(System.String));
            #endregion

            // The table is added only after all its columns exist. Calling BuildDataTables again
            // on the same instance would throw, because a table with this name is already in the
            // set.
            this.Tables.Add(table);

        }
	}
}
