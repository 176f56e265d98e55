using System;

namespace EntityData.His.Inpatient{
	
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	[global::System.Serializable()]
	[global::System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class InHosChargeDetailData : global::System.Data.DataSet {
		
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_ORDERID = "ORDERID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_INHOSID = "INHOSID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_DIAGNOSEID = "DIAGNOSEID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_DETAILACCOUNTID = "DETAILACCOUNTID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_BILLID = "BILLID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_ITEMID = "ITEMID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_UNITPRICE = "UNITPRICE";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_AMOUNT = "AMOUNT";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_MONEY = "MONEY";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_BILLOFOFFICEID = "BILLOFOFFICEID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_EXECOFFICEID = "EXECOFFICEID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_OCCUROFFICEID = "OCCUROFFICEID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_BILLOFDOCTORID = "BILLOFDOCTORID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_OPERATEDATE = "OPERATEDATE";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_OPERATORID = "OPERATORID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_ACCOUNTSTYPE = "ACCOUNTSTYPE";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_CASHDEFRAY = "CASHDEFRAY";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_ACCOUNTDEFRAY = "ACCOUNTDEFRAY";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_DISCOUNTPAY = "DISCOUNTPAY";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_SELFMONEYPAY = "SELFMONEYPAY";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_CANCELMARK = "CANCELMARK";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_MEDICARETYPE = "MEDICARETYPE";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_CHECKID = "CHECKID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_ESCAPECHARGEMARK = "ESCAPECHARGEMARK";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_EXECOFFICE = "EXECOFFICE";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_CHARGEITEM = "CHARGEITEM";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_UNIT = "UNIT";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_SUMMARY = "SUMMARY";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_INHOSINVOICEID = "INHOSINVOICEID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_INHOSINVOICEITEM = "INHOSINVOICEITEM";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_PITCHON = "PITCHON";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_HANGID = "HANGID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_HANGITEMID = "HANGITEMID";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_HANGTIME = "HANGTIME";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_UNITECODE = "UNITECODE";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_UNITENAME = "UNITENAME";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_OCCURDATE = "OCCURDATE";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_LISITEM = "LISITEM";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_ECIPENUM = "ECIPENUM";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_TRANSNUMBER = "TRANSNUMBER";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_UPLOADTIME = "UPLOADTIME";
			/// <summary>
		///H_INHOSCHARGE_DETAIL
		///</summary>
		public const string H_INHOSCHARGE_DETAIL_DISCOUNTDEFRAY = "DISCOUNTDEFRAY";


		// 自定义成员
		private global::System.Data.DataTable table;
		private global::System.Data.DataColumn col;
		private global::System.Collections.ArrayList list;


		// 构造函数
		private InHosChargeDetailData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context) {

		}


		// 构造函数
		public InHosChargeDetailData(){
			BuildDataTables();
		}


		// 增加结构
		private void BuildDataTables() {
			table = new global::System.Data.DataTable("H_INHOSCHARGE_DETAIL");
			table.Columns.Add(H_INHOSCHARGE_DETAIL_ORDERID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_INHOSID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_CURRENTINHOSMARK, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_DIAGNOSEID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_DETAILACCOUNTID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_BILLID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_ITEMID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_UNITPRICE, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_AMOUNT, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_MONEY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_BILLOFOFFICEID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_EXECOFFICEID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_OCCUROFFICEID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_BILLOFDOCTORID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_OPERATEDATE, typeof(global::System.DateTime));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_OPERATORID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_ACCOUNTSTYPE, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_CASHDEFRAY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_ACCOUNTDEFRAY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_DISCOUNTPAY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_SELFMONEYPAY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_CANCELMARK, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_MEDICARETYPE, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_CHECKID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_ESCAPECHARGEMARK, typeof(int));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_EXECOFFICE, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_CHARGEITEM, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_UNIT, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_SUMMARY, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_INHOSINVOICEID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_INHOSINVOICEITEM, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_PITCHON, typeof(bool));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANGID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANGITEMID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANGTIME, typeof(global::System.DateTime));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_UNITECODE, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_UNITENAME, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_OCCURDATE, typeof(global::System.DateTime));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_LISITEM, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_ECIPENUM, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_TRANSNUMBER, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_UPLOADTIME, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_DISCOUNTDEFRAY, typeof(decimal));
			list = new global::System.Collections.ArrayList();
			col = table.Columns[H_INHOSCHARGE_DETAIL_ORDERID];
			list.Add(col);
			col = table.Columns[H_INHOSCHARGE_DETAIL_INHOSID];
			list.Add(col);
			col = table.Columns[H_INHOSCHARGE_DETAIL_CURRENTINHOSMARK];
			list.Add(col);
			col = table.Columns[H_INHOSCHARGE_DETAIL_DETAILACCOUNTID];
			list.Add(col);
			col = table.Columns[H_INHOSCHARGE_DETAIL_CANCELMARK];
			list.Add(col);
			table.PrimaryKey = (global::System.Data.DataColumn[])(list.ToArray(typeof(global::System.Data.DataColumn)));
			Tables.Add(table);
		}
	}
	
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	[global::System.Serializable()]
	[global::System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class ForegiftRecordData : global::System.Data.DataSet {
		
			/// <summary>
		///H_FOREGIFT_RECORD
		///</summary>
		public const string H_FOREGIFT_RECORD_FOREGIFTITEM = "FOREGIFTITEM";
			/// <summary>
		///H_FOREGIFT_RECORD
		///</summary>
		public const string H_FOREGIFT_RECORD_FOREGIFTITEMID = "FOREGIFTITEMID";
			/// <summary>
		///H_FOREGIFT_RECORD
		///</summary>
		public const string H_FOREGIFT_RECORD_MONEY = "MONEY";


		// 自定义成员
		private global::System.Data.DataTable table;
		private global::System.Data.DataColumn col;
		private global::System.Collections.ArrayList list;


		// 构造函数
		private ForegiftRecordData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context) {

		}


		// 构造函数
		public ForegiftRecordData(){
			BuildDataTables();
		}


		// 增加结构
		private void BuildDataTables() {
			table = new global::System.Data.DataTable("H_FOREGIFT_RECORD");
			table.Columns.Add(H_FOREGIFT_RECORD_FOREGIFTITEM, typeof(string));
			table.Columns.Add(H_FOREGIFT_RECORD_FOREGIFTITEMID, typeof(string));
			table.Columns.Add(H_FOREGIFT_RECORD_MONEY, typeof(decimal));
			list = new global::System.Collections.ArrayList();
			col = table.Columns[H_FOREGIFT_RECORD_FOREGIFTITEMID];
			list.Add(col);
			table.PrimaryKey = (global::System.Data.DataColumn[])(list.ToArray(typeof(global::System.Data.DataColumn)));
			Tables.Add(table);
		}
	}
	
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	[global::System.Serializable()]
	[global::System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class BarCodeData : global::System.Data.DataSet {
		
			/// <summary>
		///H_BAR_CODE
		///</summary>
		public const string H_BAR_CODE_CODEID = "CODEID";
			/// <summary>
		///H_BAR_CODE
		///</summary>
		public const string H_BAR_CODE_CREATEDATE = "CREATEDATE";
			/// <summary>
		///H_BAR_CODE
		///</summary>
		public const string H_BAR_CODE_OPERATORNAME = "OPERATORNAME";
			/// <summary>
		///H_BAR_CODE
		///</summary>
		public const string H_BAR_CODE_PRINTDATE = "PRINTDATE";


		// 自定义成员
		private global::System.Data.DataTable table;
		private global::System.Data.DataColumn col;
		private global::System.Collections.ArrayList list;


		// 构造函数
		private BarCodeData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context) {

		}


		// 构造函数
		public BarCodeData(){
			BuildDataTables();
		}


		// 增加结构
		private void BuildDataTables() {
			table = new global::System.Data.DataTable("H_BAR_CODE");
			table.Columns.Add(H_BAR_CODE_CODEID, typeof(string));
			table.Columns.Add(H_BAR_CODE_CREATEDATE, typeof(global::System.DateTime));
			table.Columns.Add(H_BAR_CODE_OPERATORNAME, typeof(string));
			table.Columns.Add(H_BAR_CODE_PRINTDATE, typeof(global::System.DateTime));
			list = new global::System.Collections.ArrayList();
			col = table.Columns[H_BAR_CODE_CODEID];
			list.Add(col);
			table.PrimaryKey = (global::System.Data.DataColumn[])(list.ToArray(typeof(global::System.Data.DataColumn)));
			Tables.Add(table);
		}
	}
}
namespace EntityData.His.Doctor{
	
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	[global::System.Serializable()]
	[global::System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class OutHosLTMedOrdData : global::System.Data.DataSet {
		
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_STARTTIME = "STARTTIME";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_PARENTNO = "PARENTNO";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_CHILDNO = "CHILDNO";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_ITEMNO = "ITEMNO";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_MEDORDTYPE = "MEDORDTYPE";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_MEDORD = "MEDORD";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_FREQID = "FREQID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_USAGEID = "USAGEID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_DOSE = "DOSE";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_DOSEUNIT = "DOSEUNIT";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_DOSECOUNT = "DOSECOUNT";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_AMOUNT = "AMOUNT";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_TOTALAMOUNT = "TOTALAMOUNT";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_EXECOFFICEID = "EXECOFFICEID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_UNITPRICE = "UNITPRICE";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_PAYSUM = "PAYSUM";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_IRRRESULT = "IRRRESULT";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_CHILDREN = "CHILDREN";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_OCCURDATE = "OCCURDATE";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_STOPDATE = "STOPDATE";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_LSTEXECDATE = "LSTEXECDATE";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_EXECTIMES = "EXECTIMES";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_OUTHOSMED = "OUTHOSMED";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_MEDORDDOCTORID = "MEDORDDOCTORID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_MEDORDNURSEID = "MEDORDNURSEID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_STOPDOCTORID = "STOPDOCTORID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_STOPNURSEID = "STOPNURSEID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_INHOSID = "INHOSID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_OPERATORID = "OPERATORID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_DIAGNOSEID = "DIAGNOSEID";
			/// <summary>
		///C_OUTHOSLTMEDORD
		///</summary>
		public const string C_OUTHOSLTMEDORD_PATIENTSDOCTORINFO = "PATIENTSDOCTORINFO";


		// 自定义成员
		private global::System.Data.DataTable table;
		private global::System.Data.DataColumn col;
		private global::System.Collections.ArrayList list;


		// 构造函数
		private OutHosLTMedOrdData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context) {

		}


		// 构造函数
		public OutHosLTMedOrdData(){
			BuildDataTables();
		}


		// 增加结构
		private void BuildDataTables() {
			table = new global::System.Data.DataTable("C_OUTHOSLTMEDORD");
			table.Columns.Add(C_OUTHOSLTMEDORD_STARTTIME, typeof(global::System.DateTime));
			table.Columns.Add(C_OUTHOSLTMEDORD_PARENTNO, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_CHILDNO, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_ITEMNO, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_MEDORDTYPE, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_MEDORD, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_FREQID, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_USAGEID, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_DOSE, typeof(decimal));
			table.Columns.Add(C_OUTHOSLTMEDORD_DOSEUNIT, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_DOSECOUNT, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_AMOUNT, typeof(decimal));
			table.Columns.Add(C_OUTHOSLTMEDORD_TOTALAMOUNT, typeof(decimal));
			table.Columns.Add(C_OUTHOSLTMEDORD_EXECOFFICEID, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_UNITPRICE, typeof(decimal));
			table.Columns.Add(C_OUTHOSLTMEDORD_PAYSUM, typeof(decimal));
			table.Columns.Add(C_OUTHOSLTMEDORD_IRRRESULT, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_CHILDREN, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_OCCURDATE, typeof(global::System.DateTime));
			table.Columns.Add(C_OUTHOSLTMEDORD_STOPDATE, typeof(global::System.DateTime));
			table.Columns.Add(C_OUTHOSLTMEDORD_LSTEXECDATE, typeof(global::System.DateTime));
			table.Columns.Add(C_OUTHOSLTMEDORD_EXECTIMES, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_OUTHOSMED, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_MEDORDDOCTORID, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_MEDORDNURSEID, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_STOPDOCTORID, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_STOPNURSEID, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_INHOSID, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(C_OUTHOSLTMEDORD_OPERATORID, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_DIAGNOSEID, typeof(string));
			table.Columns.Add(C_OUTHOSLTMEDORD_PATIENTSDOCTORINFO, typeof(string));
			list = new global::System.Collections.ArrayList();
			col = table.Columns[C_OUTHOSLTMEDORD_PARENTNO];
			list.Add(col);
			col = table.Columns[C_OUTHOSLTMEDORD_CHILDNO];
			list.Add(col);
			col = table.Columns[C_OUTHOSLTMEDORD_INHOSID];
			list.Add(col);
			col = table.Columns[C_OUTHOSLTMEDORD_CURRENTINHOSMARK];
			list.Add(col);
			table.PrimaryKey = (global::System.Data.DataColumn[])(list.ToArray(typeof(global::System.Data.DataColumn)));
			Tables.Add(table);
		}
	}
	
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	[global::System.Serializable()]
	[global::System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class NerveNurseData : global::System.Data.DataSet {
		
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_ANIMALHEAT = "ANIMALHEAT";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_BLOODPRESSURE = "BLOODPRESSURE";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_BREATH = "BREATH";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_CONSCIOUSNESS = "CONSCIOUSNESS";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_DRUGNAME = "DRUGNAME";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_ILLNESSOBEVER = "ILLNESSOBEVER";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_INHOSID = "INHOSID";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_INMEASURE = "INMEASURE";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_NERVEID = "NERVEID";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_NURSEEFFECT = "NURSEEFFECT";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_NURSENAME = "NURSENAME";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_OUTMEASURE = "OUTMEASURE";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_OUTNAME = "OUTNAME";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_PULSE = "PULSE";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_PUPILSHINELEFT = "PUPILSHINELEFT";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_PUPILSHINERIGHT = "PUPILSHINERIGHT";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_PUPILSIZEFIGHT = "PUPILSIZEFIGHT";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_PUPILSIZELEFT = "PUPILSIZELEFT";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_RECORDDATE = "RECORDDATE";
			/// <summary>
		///R_NERVENURSE
		///</summary>
		public const string R_NERVENURSE_SPO = "SPO";


		// 自定义成员
		private global::System.Data.DataTable table;
		private global::System.Data.DataColumn col;
		private global::System.Collections.ArrayList list;


		// 构造函数
		private NerveNurseData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context) {

		}


		// 构造函数
		public NerveNurseData(){
			BuildDataTables();
		}


		// 增加结构
		private void BuildDataTables() {
			table = new global::System.Data.DataTable("R_NERVENURSE");
			table.Columns.Add(R_NERVENURSE_ANIMALHEAT, typeof(decimal));
			table.Columns.Add(R_NERVENURSE_BLOODPRESSURE, typeof(string));
			table.Columns.Add(R_NERVENURSE_BREATH, typeof(decimal));
			table.Columns.Add(R_NERVENURSE_CONSCIOUSNESS, typeof(string));
			table.Columns.Add(R_NERVENURSE_DRUGNAME, typeof(string));
			table.Columns.Add(R_NERVENURSE_ILLNESSOBEVER, typeof(string));
			table.Columns.Add(R_NERVENURSE_INHOSID, typeof(string));
			table.Columns.Add(R_NERVENURSE_INMEASURE, typeof(decimal));
			table.Columns.Add(R_NERVENURSE_NERVEID, typeof(string));
			table.Columns.Add(R_NERVENURSE_NURSEEFFECT, typeof(string));
			table.Columns.Add(R_NERVENURSE_NURSENAME, typeof(string));
			table.Columns.Add(R_NERVENURSE_OUTMEASURE, typeof(decimal));
			table.Columns.Add(R_NERVENURSE_OUTNAME, typeof(string));
			table.Columns.Add(R_NERVENURSE_PULSE, typeof(decimal));
			table.Columns.Add(R_NERVENURSE_PUPILSHINELEFT, typeof(string));
			table.Columns.Add(R_NERVENURSE_PUPILSHINERIGHT, typeof(string));
			table.Columns.Add(R_NERVENURSE_PUPILSIZEFIGHT, typeof(string));
			table.Columns.Add(R_NERVENURSE_PUPILSIZELEFT, typeof(string));
			table.Columns.Add(R_NERVENURSE_RECORDDATE, typeof(global::System.DateTime));
			table.Columns.Add(R_NERVENURSE_SPO, typeof(decimal));
			list = new global::System.Collections.ArrayList();
			col = table.Columns[R_NERVENURSE_NERVEID];
			list.Add(col);
			table.PrimaryKey = (global::System.Data.DataColumn[])(list.ToArray(typeof(global::System.Data.DataColumn)));
			Tables.Add(table);
		}
	}
}
namespace EntityData.His.Disjoin{
	
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	[global::System.Serializable()]
	[global::System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class ArranageRecordData : global::System.Data.DataSet {
		
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_BESPOKEMAX = "BESPOKEMAX";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_BESPOKEREMAIN = "BESPOKEREMAIN";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_DOCTORID = "DOCTORID";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_EXECDATE = "EXECDATE";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_FLAG = "FLAG";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_OFFDUTY = "OFFDUTY";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_OFFICEID = "OFFICEID";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_ONDUTY = "ONDUTY";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_OPERATDATE = "OPERATDATE";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_OPERATORID = "OPERATORID";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_REGISTMAX = "REGISTMAX";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_REGISTREMAIN = "REGISTREMAIN";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_REMARK = "REMARK";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_WEEKNUM = "WEEKNUM";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_WORKTYPE = "WORKTYPE";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_BESPEAKREGISTERAMOUNT = "BESPEAKREGISTERAMOUNT";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_EXPERTSPECIALNUM = "EXPERTSPECIALNUM";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_EXPERTSPECIALREGISTER = "EXPERTSPECIALREGISTER";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_BECLINICMAKEMAX = "BECLINICMAKEMAX";
			/// <summary>
		///T_ARRANAGE_RECORD
		///</summary>
		public const string T_ARRANAGE_RECORD_BECLINICMAKEMIN = "BECLINICMAKEMIN";
			/// <summary>
		///T_USERS
		///</summary>
		public const string T_USERS_USERNAME = "USERNAME";
			/// <summary>
		///T_OFFICE
		///</summary>
		public const string T_OFFICE_OFFICE = "OFFICE";
			/// <summary>
		///T_USERS
		///</summary>
		public const string T_USERS_ROLE = "ROLE";


		// 自定义成员
		private global::System.Data.DataTable table;
		private global::System.Data.DataColumn col;
		private global::System.Collections.ArrayList list;


		// 构造函数
		private ArranageRecordData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context) {

		}


		// 构造函数
		public ArranageRecordData(){
			BuildDataTables();
		}


		// 增加结构
		private void BuildDataTables() {
			table = new global::System.Data.DataTable("T_ARRANAGE_RECORD");
			table.Columns.Add(T_USERS_USERNAME, typeof(string));
			table.Columns.Add(T_OFFICE_OFFICE, typeof(string));
			table.Columns.Add(T_USERS_ROLE, typeof(string));
			table.Columns.Add(T_ARRANAGE_RECORD_OFFICEID, typeof(string));
			table.Columns.Add(T_ARRANAGE_RECORD_DOCTORID, typeof(string));
			table.Columns.Add(T_ARRANAGE_RECORD_WORKTYPE, typeof(string));
			table.Columns.Add(T_ARRANAGE_RECORD_EXECDATE, typeof(global::System.DateTime));
			table.Columns.Add(T_ARRANAGE_RECORD_WEEKNUM, typeof(string));
			table.Columns.Add(T_ARRANAGE_RECORD_REGISTMAX, typeof(int));
			table.Columns.Add(T_ARRANAGE_RECORD_REGISTREMAIN, typeof(int));
			table.Columns.Add(T_ARRANAGE_RECORD_BESPOKEMAX, typeof(int));
			table.Columns.Add(T_ARRANAGE_RECORD_BESPOKEREMAIN, typeof(int));
			table.Columns.Add(T_ARRANAGE_RECORD_ONDUTY, typeof(global::System.TimeSpan));
			table.Columns.Add(T_ARRANAGE_RECORD_OFFDUTY, typeof(global::System.TimeSpan));
			table.Columns.Add(T_ARRANAGE_RECORD_OPERATORID, typeof(string));
			table.Columns.Add(T_ARRANAGE_RECORD_OPERATDATE, typeof(global::System.DateTime));
			table.Columns.Add(T_ARRANAGE_RECORD_FLAG, typeof(string));
			table.Columns.Add(T_ARRANAGE_RECORD_REMARK, typeof(string));
			table.Columns.Add(T_ARRANAGE_RECORD_BESPEAKREGISTERAMOUNT, typeof(int));
			table.Columns.Add(T_ARRANAGE_RECORD_EXPERTSPECIALNUM, typeof(int));
			table.Columns.Add(T_ARRANAGE_RECORD_EXPERTSPECIALREGISTER, typeof(int));
			table.Columns.Add(T_ARRANAGE_RECORD_BECLINICMAKEMAX, typeof(string));
			table.Columns.Add(T_ARRANAGE_RECORD_BECLINICMAKEMIN, typeof(string));
			list = new global::System.Collections.ArrayList();
			col = table.Columns[T_ARRANAGE_RECORD_OFFICEID];
			list.Add(col);
			col = table.Columns[T_ARRANAGE_RECORD_DOCTORID];
			list.Add(col);
			col = table.Columns[T_ARRANAGE_RECORD_WORKTYPE];
			list.Add(col);
			col = table.Columns[T_ARRANAGE_RECORD_EXECDATE];
			list.Add(col);
			table.PrimaryKey = (global::System.Data.DataColumn[])(list.ToArray(typeof(global::System.Data.DataColumn)));
			Tables.Add(table);
		}
	}
}
