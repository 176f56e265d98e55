using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.Register
{
	/// <summary>
	/// 预约挂号
	/// </summary>
	[Serializable(),DesignerCategoryAttribute("Code")]
	public class BespeakRegisterData : DataSet
	{
		public const string T_BESPEAK_REGISTER_BESPEAKID = "BESPEAKID";
		public const string T_BESPEAK_REGISTER_DIAGNOSEID = "DIAGNOSEID";
		public const string T_BESPEAK_REGISTER_BESPEAKOFFICEID = "BESPEAKOFFICEID";
		public const string T_BESPEAK_REGISTER_BESPEAKOFFICENAME = "BESPEAKOFFICENAME";
		public const string T_BESPEAK_REGISTER_BESPEAKDOCTORID = "BESPEAKDOCTORID";
		public const string T_BESPEAK_REGISTER_BESPEAKDOCTORNAME = "BESPEAKDOCTORNAME";
		public const string T_BESPEAK_REGISTER_BESPEAKMODE = "BESPEAKMODE";
		public const string T_BESPEAK_REGISTER_BESPEAKMODENAME = "BESPEAKMODENAME";
		public const string T_BESPEAK_REGISTER_OPERATEDATE = "OPERATEDATE";
		public const string T_BESPEAK_REGISTER_USEMARK = "USEMARK";
		public const string T_BESPEAK_REGISTER_BESPEAKDATE = "BESPEAKDATE";
		public const string T_BESPEAK_REGISTER_BESPEAKMONEY = "BESPEAKMONEY";
		public const string T_BESPEAK_REGISTER_CANCELMARK = "CANCELMARK";
		public const string T_BESPEAK_REGISTER_INVOICEID = "INVOICEID";
		public const string T_BESPEAK_REGISTER_OVERTYPETIMES = "OVERTYPETIMES";
		public const string T_BESPEAK_REGISTER_CASHDEFRAY = "CASHDEFRAY";
		public const string T_BESPEAK_REGISTER_ACCOUNTDEFRAY = "ACCOUNTDEFRAY";
		public const string T_BESPEAK_REGISTER_DISCOUNTDEFRAY = "DISCOUNTDEFRAY";
		public const string T_BESPEAK_REGISTER_PATIENTNAME = "PATIENTNAME";
		public const string T_BESPEAK_REGISTER_SEX = "SEX";
		public const string T_BESPEAK_REGISTER_IDENTITYCARD = "IDENTITYCARD";
		public const string T_BESPEAK_REGISTER_TELEPHONE = "TELEPHONE";
		public const string T_BESPEAK_REGISTER_ADDRESS = "ADDRESS";
		public const string T_BESPEAK_REGISTER_OPERATORID = "OPERATORID";
		public const string T_BESPEAK_REGISTER_OPERATORNAME = "OPERATORNAME";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		private BespeakRegisterData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public BespeakRegisterData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			#region 预约挂号信息
			table = new DataTable("T_BESPEAK_REGISTER");
			table.Columns.Add(T_BESPEAK_REGISTER_BESPEAKID, typeof(String)); //预约号
			table.Columns.Add(T_BESPEAK_REGISTER_DIAGNOSEID, typeof(String)); //就诊号
			table.Columns.Add(T_BESPEAK_REGISTER_BESPEAKOFFICEID, typeof(String));	//预约科室编号			
			table.Columns.Add(T_BESPEAK_REGISTER_BESPEAKOFFICENAME, typeof(String));	//预约科室名称			
			table.Columns.Add(T_BESPEAK_REGISTER_BESPEAKDOCTORID, typeof(String));//预约医生编号
			table.Columns.Add(T_BESPEAK_REGISTER_BESPEAKDOCTORNAME, typeof(String));//预约医生名称
			table.Columns.Add(T_BESPEAK_REGISTER_BESPEAKMODE, typeof(String));//预约方式
			table.Columns.Add(T_BESPEAK_REGISTER_BESPEAKMODENAME, typeof(String));//预约方式名称
			table.Columns.Add(T_BESPEAK_REGISTER_OPERATEDATE, typeof(DateTime));//操作时间
			table.Columns.Add(T_BESPEAK_REGISTER_USEMARK, typeof(Int32)); //是否使用
			table.Columns.Add(T_BESPEAK_REGISTER_BESPEAKDATE, typeof(DateTime)); //预约日期			
			table.Columns.Add(T_BESPEAK_REGISTER_BESPEAKMONEY, typeof(Decimal)); //预约金额
			table.Columns.Add(T_BESPEAK_REGISTER_CANCELMARK, typeof(String)); //退约标志
			table.Columns.Add(T_BESPEAK_REGISTER_INVOICEID, typeof(String)); //发票号
			table.Columns.Add(T_BESPEAK_REGISTER_OVERTYPETIMES, typeof(Decimal));//补挂次数
			table.Columns.Add(T_BESPEAK_REGISTER_CASHDEFRAY, typeof(Decimal)); //现金支付
			table.Columns.Add(T_BESPEAK_REGISTER_ACCOUNTDEFRAY, typeof(Decimal)); //账户支付
			table.Columns.Add(T_BESPEAK_REGISTER_DISCOUNTDEFRAY, typeof(Decimal)); //优惠支付
			table.Columns.Add(T_BESPEAK_REGISTER_PATIENTNAME, typeof(String));//患者名称
			table.Columns.Add(T_BESPEAK_REGISTER_SEX, typeof(String));//性别
			table.Columns.Add(T_BESPEAK_REGISTER_IDENTITYCARD, typeof(String));//身份证号
			table.Columns.Add(T_BESPEAK_REGISTER_TELEPHONE, typeof(String));//联系电话
			table.Columns.Add(T_BESPEAK_REGISTER_ADDRESS, typeof(String));//地址
			table.Columns.Add(T_BESPEAK_REGISTER_OPERATORID, typeof(String));//操作人编号
			table.Columns.Add(T_BESPEAK_REGISTER_OPERATORNAME, typeof(String));//操作人姓名
			
			list = new ArrayList();
			
			col = table.Columns[T_BESPEAK_REGISTER_BESPEAKID];
			list.Add(col);

				
			col = table.Columns[T_BESPEAK_REGISTER_CANCELMARK];
			list.Add(col);
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);		
			#endregion
		}

	}
}
