using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{	
	[Serializable(),DesignerCategoryAttribute("Code")]
	public class AdjustPriceData:DataSet
	{
		public const string T_ADJUST_PRICE_AdjustNo = "ADJUSTNO";
		public const string T_ADJUST_PRICE_FileNo = "FILENO";
		public const string T_ADJUST_PRICE_FileDate = "FILEDATE";
		public const string T_ADJUST_PRICE_InformDate = "INFORMDATE";
		public const string T_ADJUST_PRICE_DepartmentID = "DEPARTMENTID";
		public const string T_ADJUST_PRICE_AdjustDate = "ADJUSTDATE";
		public const string T_ADJUST_PRICE_AdjustPersonID = "ADJUSTPERSONID";
		public const string T_ADJUST_PRICE_StorageManager = "STORAGEMANAGER";
		public const string T_ADJUST_PRICE_AdjustTime = "ADJUSTTIME";
		public const string T_ADJUST_PRICE_Comment = "COMMENTARY";
		public const string T_ADJUST_PRICE_AUDITPERSONID = "AUDITPERSONID";
		public const string T_ADJUST_PRICE_AUDITTIME = "AUDITTIME";
		public const string T_ADJUST_PRICE_AUDITMARK = "AUDITMARK";
		public const string T_LISTADJUST_PRICE_AdjustNo = "ADJUSTNO";
		public const string T_LISTADJUST_PRICE_SmallAdjustNo = "SMALLADJUSTNO";
		public const string T_LISTADJUST_PRICE_LeechdomName = "LEECHDOMNAME";
		public const string T_LISTADJUST_PRICE_LeechdomNo = "LEECHDOMNO";
		public const string T_LISTADJUST_PRICE_BatchSerial = "BATCHSERIAL";
		public const string T_LISTADJUST_PRICE_BatchNo = "BATCHNO";
		public const string T_LISTADJUST_PRICE_SPECS = "SPECS";
		public const string T_LISTADJUST_PRICE_DOSAGETYPE = "DOSAGETYPE";
		public const string T_LISTADJUST_PRICE_OBuyPrice = "OBUYPRICE";
		public const string T_LISTADJUST_PRICE_OWholeSalePrice = "OWHOLESALEPRICE";
		public const string T_LISTADJUST_PRICE_ORetailPrice = "ORETAILPRICE";
		public const string T_LISTADJUST_PRICE_OPACKRETAILPRICE = "OPACKRETAILPRICE";
		public const string T_LISTADJUST_PRICE_NBuyPrice = "NBUYPRICE";
		public const string T_LISTADJUST_PRICE_NWholeSalePrice = "NWHOLESALEPRICE";
		public const string T_LISTADJUST_PRICE_NRetailPrice = "NRETAILPRICE";
		public const string T_LISTADJUST_PRICE_NPACKRETAILPRICE = "NPACKRETAILPRICE";
		public const string T_LISTADJUST_PRICE_Storage = "STORAGE";
		public const string T_LISTADJUST_PRICE_Money = "MONEY";
		public const string T_LISTADJUST_PRICE_Changeratio = "CHANGERATIO";
		public const string T_LISTADJUST_PRICE_EffectDepartment = "EFFECTDEPARTMENT";
		public const string T_LISTADJUST_PRICE_CURRENCYNAME = "CURRENCYNAME";
		public const string T_LISTADJUST_PRICE_PRODUCTAREA = "PRODUCTAREA";
		public const string T_LISTADJUST_PRICE_LEECHDOMALIAS = "LEECHDOMALIAS";
		public const string T_LISTADJUST_PRICE_ENHANCERATIO = "ENHANCERATIO";
		public const string T_LISTADJUST_PRICE_NEWADDMARK = "NEWADDMARK";
		public const string T_LISTADJUST_PRICE_UNIT = "UNIT";
		public const string T_LISTADJUST_PRICE_BARCODE = "BARCODE";
		public const string T_LISTADJUST_PRICE_LEECHDOMCLASS = "LEECHDOMCLASS";
		public const string T_LISTADJUST_PRICE_RECIPROCITY = "RECIPROCITY";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		private AdjustPriceData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public AdjustPriceData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			//调价单信息	
			table = new DataTable("T_ADJUST_PRICE");
			table.Columns.Add(T_ADJUST_PRICE_AdjustNo, typeof(String));//调价单号
			table.Columns.Add(T_ADJUST_PRICE_FileNo, typeof(String));//批文号
			table.Columns.Add(T_ADJUST_PRICE_FileDate, typeof(DateTime));//批文日期			
			table.Columns.Add(T_ADJUST_PRICE_InformDate, typeof(DateTime));//通知日期
			table.Columns.Add(T_ADJUST_PRICE_DepartmentID, typeof(String));//库房编号
			table.Columns.Add(T_ADJUST_PRICE_AdjustDate, typeof(DateTime));//调价日期
			table.Columns.Add(T_ADJUST_PRICE_AdjustPersonID, typeof(String));//调价人编号
			table.Columns.Add(T_ADJUST_PRICE_StorageManager, typeof(String));//库管员编号
			table.Columns.Add(T_ADJUST_PRICE_AdjustTime, typeof(DateTime));//制表时间
			table.Columns.Add(T_ADJUST_PRICE_Comment, typeof(String));//备注
			table.Columns.Add(T_ADJUST_PRICE_AUDITPERSONID, typeof(String));//审核人
			table.Columns.Add(T_ADJUST_PRICE_AUDITTIME, typeof(DateTime));//审核时间
			table.Columns.Add(T_ADJUST_PRICE_AUDITMARK, typeof(Int32));//单据状态标记


			//添加主键约束
			list = new ArrayList();
			col = table.Columns[T_ADJUST_PRICE_AdjustNo];
			list.Add(col);		
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof (DataColumn));
			this.Tables.Add(table);		

			//调价单药剂明细信息
			table = new DataTable("T_LISTADJUST_PRICE");
			table.Columns.Add(T_LISTADJUST_PRICE_AdjustNo, typeof (String));//调价单号
			table.Columns.Add(T_LISTADJUST_PRICE_SmallAdjustNo, typeof (int));	//分项调价单号		
			table.Columns.Add(T_LISTADJUST_PRICE_LeechdomName, typeof (String));//药剂名称
			table.Columns.Add(T_LISTADJUST_PRICE_LeechdomNo, typeof (String));//药剂编号
			table.Columns.Add(T_LISTADJUST_PRICE_BatchSerial, typeof (String));//批次号
			table.Columns.Add(T_LISTADJUST_PRICE_BatchNo, typeof (String));//批号
			table.Columns.Add(T_LISTADJUST_PRICE_SPECS, typeof (String));//规格
			table.Columns.Add(T_LISTADJUST_PRICE_DOSAGETYPE, typeof (String));//剂型
			table.Columns.Add(T_LISTADJUST_PRICE_OBuyPrice, typeof (decimal));//原进价
			table.Columns.Add(T_LISTADJUST_PRICE_OWholeSalePrice, typeof (decimal));//原批发价
			table.Columns.Add(T_LISTADJUST_PRICE_ORetailPrice, typeof (decimal));//原零售价
			table.Columns.Add(T_LISTADJUST_PRICE_OPACKRETAILPRICE, typeof (decimal));//原拆零销售价
			table.Columns.Add(T_LISTADJUST_PRICE_NBuyPrice, typeof (decimal));//新进价
			table.Columns.Add(T_LISTADJUST_PRICE_NWholeSalePrice, typeof (decimal));//新批发价
			table.Columns.Add(T_LISTADJUST_PRICE_NRetailPrice, typeof (decimal));//新零售价
			table.Columns.Add(T_LISTADJUST_PRICE_NPACKRETAILPRICE, typeof (decimal));//新拆零销售价
			table.Columns.Add(T_LISTADJUST_PRICE_Storage, typeof (decimal));//库存数量
			table.Columns.Add(T_LISTADJUST_PRICE_Money, typeof (decimal));//调价金额
			table.Columns.Add(T_LISTADJUST_PRICE_Changeratio, typeof (int));//变性在项编号
			table.Columns.Add(T_LISTADJUST_PRICE_EffectDepartment, typeof (String));//应用库房
			table.Columns.Add(T_LISTADJUST_PRICE_RECIPROCITY, typeof (String));//批准文号
			table.Columns.Add(T_LISTADJUST_PRICE_LEECHDOMALIAS, typeof (String));//药剂别名
			table.Columns.Add(T_LISTADJUST_PRICE_CURRENCYNAME, typeof (String));//药剂通用名
			table.Columns.Add(T_LISTADJUST_PRICE_PRODUCTAREA, typeof (String));//生产厂家
			table.Columns.Add(T_LISTADJUST_PRICE_ENHANCERATIO, typeof (double));//零售价增值率
			table.Columns.Add(T_LISTADJUST_PRICE_NEWADDMARK, typeof (Int32));//新增记录标记
			table.Columns.Add(T_LISTADJUST_PRICE_BARCODE, typeof (String));//条形码
			table.Columns.Add(T_LISTADJUST_PRICE_UNIT, typeof (String));//类型
			table.Columns.Add(T_LISTADJUST_PRICE_LEECHDOMCLASS, typeof (String));//药剂分类


			//添加主键约束
			list = new ArrayList();
			col = table.Columns[T_LISTADJUST_PRICE_AdjustNo];
			list.Add(col);
			col = table.Columns[T_LISTADJUST_PRICE_SmallAdjustNo];
			list.Add(col);
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof (DataColumn));
			this.Tables.Add(table);
			
		}	
	}
}
