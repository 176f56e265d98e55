using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.ProvideService
{
	[Serializable(),DesignerCategoryAttribute("Code")]
	public class PackageRequestData:DataSet
	{
		public const string PackageRequest_BATCHSERIAL = "BATCHSERIAL";
		public const string PackageRequest_DESINFECTIONPRICE = "DESINFECTIONPRICE";
		public const string PackageRequest_MONEY = "MONEY";
		public const string PackageRequest_PACKAGEDETAILID = "PACKAGEID";
		public const string PackageRequest_PROVIDEPRICE = "PROVIDEPRICE";
		public const string PackageRequest_REQUESTDETAILID = "REQUESTDETAILID";
		public const string PackageRequest_REQUESTID = "REQUESTID";
		public const string PackageRequest_REQUISITIONAMOUNT = "REQUISITIONAMOUNT";
		public const string PackageRequest_REQUISITIONDATE = "REQUISITIONDATE";
		public const string PackageRequest_REQUISITIONDEPARTID = "REQUISITIONDEPARTID";
		public const string PackageRequest_REQUISITIONPERSONID = "REQUISITIONPERSONID";
		public const string PackageRequest_AUDITINGPERSONID = "AUDITINGPERSONID";
		public const string PackageRequest_AUDITINGTIME = "AUDITINGTIME";
		public const string PackageRequest_STATE = "STATE";
		public const string PackageRequest_STOREROOMID = "REQUESTTYPE";
		public const string PackageRequest_PACKAGENAME = "PACKAGENAME";
		public const string PackageRequest_SPECS = "SPECS";
		public const string PackageRequest_UNIT = "UNIT";
		public const string PackageRequest_COMMENTARY = "COMMENTARY";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		private PackageRequestData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public PackageRequestData()
		{
			BuildDataTables();
		}
		
		private void BuildDataTables()
		{
			//基本信息
			table = new DataTable("PRS_PACKAGEREQUEST");
			table.Columns.Add(PackageRequest_REQUESTID, typeof(String));//请领单编号
			table.Columns.Add(PackageRequest_REQUESTDETAILID,typeof(int));//请领单明细ID	
			table.Columns.Add(PackageRequest_PACKAGEDETAILID, typeof(String));//信息包编号
			table.Columns.Add(PackageRequest_PROVIDEPRICE, typeof(decimal));//提供价格
			table.Columns.Add(PackageRequest_DESINFECTIONPRICE, typeof(decimal));//消毒价格
			table.Columns.Add(PackageRequest_REQUISITIONAMOUNT, typeof(int));//申请数量
			table.Columns.Add(PackageRequest_MONEY, typeof(decimal));//金额
			table.Columns.Add("STOREROOMID", typeof(String));//库房ID
			table.Columns.Add(PackageRequest_REQUISITIONDEPARTID, typeof(String));//申请科室ID
			table.Columns.Add(PackageRequest_REQUISITIONDATE, typeof(DateTime));//申请日期
			table.Columns.Add(PackageRequest_REQUISITIONPERSONID, typeof(String));//申请人
			table.Columns.Add(PackageRequest_STATE, typeof(int));//状态
			table.Columns.Add(PackageRequest_AUDITINGPERSONID, typeof(String));//审核人ID
			table.Columns.Add(PackageRequest_AUDITINGTIME, typeof(String));//审核时间
			table.Columns.Add(PackageRequest_STOREROOMID, typeof(int));//请领类型
			table.Columns.Add(PackageRequest_PACKAGENAME, typeof(String));//信息包名称	
			table.Columns.Add(PackageRequest_BATCHSERIAL, typeof(String));//信息包批次
			//设置主键
			list = new ArrayList();			
			col = table.Columns[PackageRequest_REQUESTID];
			list.Add(col);
			col = table.Columns[PackageRequest_REQUESTDETAILID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));			
			this.Tables.Add(table);


		}


	
	}
}
