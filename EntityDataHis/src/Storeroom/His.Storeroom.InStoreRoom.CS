using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
//使用命名空间
namespace EntityData.His.Storeroom
{
	/// <summary>
	/// 入库管理
	/// </summary>
	[Serializable(),DesignerCategoryAttribute("Code")]
	public class InStoreRoomData:DataSet
	{
		public const string T_IN_STOREROOM_InStorageNo = "INSTORAGENO";
		public const string T_IN_STOREROOM_InStorageMode = "INSTORAGEMODE";
		public const string T_IN_STOREROOM_STOREROOMID = "STOREROOMID";
		public const string T_IN_STOREROOM_StockUnitID = "STOCKUNITID";
		public const string T_IN_STOREROOM_UNITNAME = "UNITNAME";
		public const string T_IN_STOREROOM_ConsignmentNo = "CONSIGNMENTNO";
		public const string T_IN_STOREROOM_InvoiceNo = "INVOICENO";
		public const string T_IN_STOREROOM_InvoiceDate = "INVOICEDATE";
		public const string T_IN_STOREROOM_InvoiceMoney = "INVOICEMONEY";
		public const string T_IN_STOREROOM_InStorageDate = "INSTORAGEDATE";
		public const string T_IN_STOREROOM_StockPerson = "STOCKPERSON";
		public const string T_IN_STOREROOM_Accountant = "ACCOUNTANT";
		public const string T_IN_STOREROOM_provePerson = "PROVEPERSON";
		public const string T_IN_STOREROOM_TableMakerID = "TABLEMAKERID";
		public const string T_IN_STOREROOM_InStorageTime = "INSTORAGETIME";
		public const string T_IN_STOREROOM_AuditingPersonID = "AUDITINGPERSONID";
		public const string T_IN_STOREROOM_AuditingTime = "AUDITINGTIME";
		public const string T_IN_STOREROOM_InStorageState = "INSTORAGESTATE";
		public const string T_IN_STOREROOM_Comment = "COMMENTARY";
		public const string T_IN_STOREROOM_Payment = "PAYMENT";
		public const string T_IN_STOREROOM_LeechdomSource = "LEECHDOMSOURCE";
		public const string T_IN_STOREROOM_HANGINSTORAGENO = "HANGINSTORAGENO";
		public const string T_IN_STOREROOM_DUTYPERSON = "DUTYPERSON";
		public const string T_IN_STOREROOM_CHECKNO = "CHECKNO";
		public const string T_INLIST_STOREROOM_InStorageNo = "INSTORAGENO";
		public const string T_INLIST_STOREROOM_SmallStorageNo = "SMALLSTORAGENO";
		public const string T_INLIST_STOREROOM_LeechdomNo = "LEECHDOMNO";
		public const string T_INLIST_STOREROOM_LeechdomName = "LEECHDOMNAME";
		public const string T_INLIST_STOREROOM_CURRENCYNAME = "CURRENCYNAME";
		public const string T_INLIST_STOREROOM_Specs = "SPECS";
		public const string T_INLIST_STOREROOM_Pack = "PACK";
		public const string T_INLIST_STOREROOM_Unit = "UNIT";
		public const string T_INLIST_STOREROOM_ProductArea = "PRODUCTAREA";
		public const string T_INLIST_STOREROOM_BatchCalculate = "BATCHCALCULATE";
		public const string T_INLIST_STOREROOM_LeaveFactoryDate = "LEAVEFACTORYDATE";
		public const string T_INLIST_STOREROOM_invalidationDate = "INVALIDATIONDATE";
		public const string T_INLIST_STOREROOM_BatchSerial = "BATCHSERIAL";
		public const string T_INLIST_STOREROOM_BatchNo = "BATCHNO";
		public const string T_INLIST_STOREROOM_Amount = "AMOUNT";
		public const string T_INLIST_STOREROOM_PackAmount = "PACKAMOUNT";
		public const string T_INLIST_STOREROOM_BuyPrice = "BUYPRICE";
		public const string T_INLIST_STOREROOM_Ratio = "RATIO";
		public const string T_INLIST_STOREROOM_WholeSalePrice = "WHOLESALEPRICE";
		public const string T_INLIST_STOREROOM_RetailPrice = "RETAILPRICE";
		public const string T_INLIST_STOREROOM_PackRetailPrice = "PACKRETAILPRICE";
		public const string T_INLIST_STOREROOM_Money = "MONEY";
		public const string T_INLIST_STOREROOM_ChangeRatio = "CHANGERATIO";
		public const string T_INLIST_STOREROOM_PlCode = "PLCODE";
		public const string T_INLIST_STOREROOM_ETrademark = "ETRADEMARK";
		public const string T_INLIST_STOREROOM_NewBatchserial = "NEWBATCHSERIAL";
		public const string T_INLIST_STOREROOM_BuyMoney = "BUYMONEY";
		public const string T_INLIST_STOREROOM_WholeSaleMoney = "WHOLESALEMONEY";
		public const string T_INLIST_STOREROOM_ISSETVIRTUAL = "ISSETVIRTUAL";
		public const string T_INLIST_STOREROOM_BARCODE = "BARCODE";
		public const string T_INLIST_STOREROOM_RATIFYNO = "RATIFYNO";
		public const string T_INLIST_STOREROOM_REGISTERBRAND = "REGISTERBRAND";
		public const string T_INLIST_STOREROOM_LEECHDOMCLASS = "LEECHDOMCLASS";
		public const string T_INLIST_STOREROOM_LEECHDOMUSE = "LEECHDOMUSE";
		public const string T_INLIST_STOREROOM_INSPECTIONCERNO = "INSPECTIONCERNO";
		//InStoreRoomDAO 使用的字段名
		public const string INSTORAGENO_FIELD = "INSTORAGENO";
		public const string INSTORAGEMODE_FIELD = "INSTORAGEMODE";
		public const string STOREROOMID_FIELD = "STOREROOMID";
		public const string STOCKUNITID_FIELD = "STOCKUNITID";
		public const string CONSIGNMENTNO_FIELD = "CONSIGNMENTNO";
		public const string INVOICENO_FIELD = "INVOICENO";
		public const string INVOICEDATE_FIELD = "INVOICEDATE";
		public const string INVOICEMONEY_FIELD = "INVOICEMONEY";
		public const string INSTORAGEDATE_FIELD = "INSTORAGEDATE";
		public const string STOCKPERSON_FIELD = "STOCKPERSON";
		public const string ACCOUNTANT_FIELD = "ACCOUNTANT";
		public const string PROVEPERSON_FIELD = "PROVEPERSON";
		public const string TABLEMAKERID_FIELD = "TABLEMAKERID";
		public const string INSTORAGETIME_FIELD = "INSTORAGETIME";
		public const string AUDITINGPERSONID_FIELD = "AUDITINGPERSONID";
		public const string AUDITINGTIME_FIELD = "AUDITINGTIME";
		public const string INSTORAGESTATE_FIELD = "INSTORAGESTATE";
		public const string COMMENTARY_FIELD = "COMMENTARY";
		public const string PAYMENT_FIELD = "PAYMENT";
		public const string LEECHDOMSOURCE_FIELD = "LEECHDOMSOURCE";
		public const string HANGINSTORAGENO_FIELD = "HANGINSTORAGENO";
		public const string DUTYPERSON_FIELD = "DUTYPERSON";
		public const string CHECKNO_FIELD = "CHECKNO";
		public const string INSPECTIONCERNO_FIELD = "INSPECTIONCERNO";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		private InStoreRoomData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public InStoreRoomData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			//入库管理主表
			table = new DataTable("T_IN_STOREROOM");
			table.Columns.Add(T_IN_STOREROOM_InStorageNo, typeof (String));//入库单号
			table.Columns.Add(T_IN_STOREROOM_InStorageMode, typeof (String));//入库方式
			table.Columns.Add(T_IN_STOREROOM_STOREROOMID, typeof (String));//库房编号
			table.Columns.Add(T_IN_STOREROOM_StockUnitID, typeof (String));//入库供应商
			table.Columns.Add(T_IN_STOREROOM_UNITNAME, typeof (String));//入库供应商
			table.Columns.Add(T_IN_STOREROOM_ConsignmentNo, typeof (String));//托运部编号
			table.Columns.Add(T_IN_STOREROOM_InvoiceNo, typeof (String));//发票编号
			table.Columns.Add(T_IN_STOREROOM_InvoiceDate, typeof (DateTime));//发票日期
			table.Columns.Add(T_IN_STOREROOM_InvoiceMoney, typeof (decimal));//发票金额
			table.Columns.Add(T_IN_STOREROOM_InStorageDate, typeof (DateTime));//入库日期
			table.Columns.Add(T_IN_STOREROOM_StockPerson, typeof (String));//保管员编号
			table.Columns.Add(T_IN_STOREROOM_Accountant, typeof (String));//会计编号
			table.Columns.Add(T_IN_STOREROOM_provePerson, typeof (String));//财产类校验人编号
			table.Columns.Add(T_IN_STOREROOM_TableMakerID, typeof (String));//制单人
			table.Columns.Add(T_IN_STOREROOM_InStorageTime, typeof (DateTime));//制表时间
			table.Columns.Add(T_IN_STOREROOM_AuditingPersonID, typeof (String));//审核人
			table.Columns.Add(T_IN_STOREROOM_AuditingTime, typeof (DateTime));//审核时间
			table.Columns.Add(T_IN_STOREROOM_InStorageState, typeof (int));//入库单状态
			table.Columns.Add(T_IN_STOREROOM_Comment, typeof (String));//备注
			table.Columns.Add(T_IN_STOREROOM_Payment, typeof (decimal));//实付货款
			table.Columns.Add(T_IN_STOREROOM_LeechdomSource, typeof (String));//药剂来源
			table.Columns.Add(T_IN_STOREROOM_HANGINSTORAGENO, typeof(String));//挂起入库单号
			table.Columns.Add(T_IN_STOREROOM_DUTYPERSON, typeof(String));//负责人
			table.Columns.Add(T_IN_STOREROOM_CHECKNO, typeof(String));

			//添加主键约束
			list = new ArrayList();
			col = table.Columns[T_IN_STOREROOM_InStorageNo];
			list.Add(col);		
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof (DataColumn));	
			this.Tables.Add(table);		
			
			//入库管理明细表
			table = new DataTable("T_INLIST_STOREROOM");
			table.Columns.Add(T_INLIST_STOREROOM_InStorageNo, typeof (String));//入库单号
			table.Columns.Add(T_INLIST_STOREROOM_SmallStorageNo, typeof (int));	//分项入库单号			
			table.Columns.Add(T_INLIST_STOREROOM_LeechdomNo, typeof (String));//药剂编号
			table.Columns.Add(T_INLIST_STOREROOM_LeechdomName, typeof (String));//药剂名称
			table.Columns.Add(T_INLIST_STOREROOM_CURRENCYNAME, typeof (String));//药剂通用名
			table.Columns.Add(T_INLIST_STOREROOM_Specs, typeof (String));//规格
			table.Columns.Add(T_INLIST_STOREROOM_Pack, typeof (String));//包装
			table.Columns.Add(T_INLIST_STOREROOM_Unit, typeof (String));//类型
			table.Columns.Add(T_INLIST_STOREROOM_ProductArea, typeof (String));//产地
			table.Columns.Add(T_INLIST_STOREROOM_BatchCalculate, typeof (int));//批次计算
			table.Columns.Add(T_INLIST_STOREROOM_LeaveFactoryDate, typeof (DateTime));//出厂日期
			table.Columns.Add(T_INLIST_STOREROOM_invalidationDate, typeof (DateTime));//失效日期
			table.Columns.Add(T_INLIST_STOREROOM_BatchSerial, typeof (String));//批次号
			table.Columns.Add(T_INLIST_STOREROOM_BatchNo, typeof (String));//批号
			table.Columns.Add(T_INLIST_STOREROOM_Amount, typeof (int));//数量
			table.Columns.Add(T_INLIST_STOREROOM_PackAmount, typeof (String));//批次级
			table.Columns.Add(T_INLIST_STOREROOM_BuyPrice, typeof (decimal));//进价
			table.Columns.Add(T_INLIST_STOREROOM_Ratio, typeof (decimal));	//进价系数		
			table.Columns.Add(T_INLIST_STOREROOM_WholeSalePrice, typeof (decimal));//批发价
			table.Columns.Add(T_INLIST_STOREROOM_RetailPrice, typeof (decimal));//零售价
			table.Columns.Add(T_INLIST_STOREROOM_PackRetailPrice, typeof (decimal));//拆零销售价
			table.Columns.Add(T_INLIST_STOREROOM_Money, typeof (decimal));//采购金额
			table.Columns.Add(T_IN_STOREROOM_Payment, typeof (decimal));//实付货款
			table.Columns.Add(T_INLIST_STOREROOM_ChangeRatio, typeof (int));//变性在项编号
			table.Columns.Add(T_INLIST_STOREROOM_PlCode, typeof (String));//药剂编码
			table.Columns.Add(T_INLIST_STOREROOM_ETrademark, typeof (String));//药剂英文商标
			table.Columns.Add(T_INLIST_STOREROOM_NewBatchserial, typeof (bool));//是否新加批次
			table.Columns.Add(T_INLIST_STOREROOM_BuyMoney, typeof (decimal));//进价金额(无效项)
			table.Columns.Add(T_INLIST_STOREROOM_WholeSaleMoney, typeof (decimal));//批发价金额(无效项)
			table.Columns.Add(T_INLIST_STOREROOM_ISSETVIRTUAL, typeof(String));//是否有虚条
			table.Columns.Add(T_INLIST_STOREROOM_BARCODE, typeof(String));//对应条形码
			table.Columns.Add(T_INLIST_STOREROOM_RATIFYNO, typeof(String));//批准文号
			table.Columns.Add(T_INLIST_STOREROOM_REGISTERBRAND, typeof(String));	//注册商标			
			table.Columns.Add("LEECHDOMALIAS", typeof(String));	//别名
			table.Columns.Add("DOSAGETYPE", typeof(String));	//剂型
			table.Columns.Add(T_INLIST_STOREROOM_LEECHDOMCLASS, typeof(String));	//药剂分类
			table.Columns.Add(T_INLIST_STOREROOM_LEECHDOMUSE, typeof(String));	//国药准字所属剂型分类
			table.Columns.Add(T_INLIST_STOREROOM_INSPECTIONCERNO, typeof(String));	//检验证书号
			//添加主键约束
			list = new ArrayList();
			col = table.Columns[T_INLIST_STOREROOM_InStorageNo];
			list.Add(col);
			col = table.Columns[T_INLIST_STOREROOM_SmallStorageNo];
			list.Add(col);
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof (DataColumn));
			this.Tables.Add(table);
			Relations.Add(Tables[0].Columns[0],Tables[1].Columns[0]);
		}
	}
}
