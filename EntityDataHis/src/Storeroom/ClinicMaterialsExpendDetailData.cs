/*
 * Builds a DataSet holding one table, C_MATERIALSEXPEND_DETAIL, and the string constants callers
 * use as its column names. The public constructor creates the empty schema through
 * BuildDataTables. The serialization constructor instead takes schema and rows from the serialized
 * data. Rows are keyed on the pair DETAILACCOUNTID and CANCELMARK, so one account detail id can
 * appear once for each cancel mark value.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// Serializable together with the private serialization constructor lets the whole DataSet,
	/// schema and rows, pass through .NET serialization. DesignerCategory("Code") makes Visual
	/// Studio open the class in code view rather than in a component designer.
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class ClinicMaterialsExpendDetailData :DataSet
	{
		/// <summary>
		/// Each value is the exact column name given to Columns.Add and used by callers to index
		/// rows, so changing a value changes the schema that every reader and writer of this table
		/// sees.
		/// </summary>
		public const string C_MATERIALSEXPEND_DETAIL_CLINICDETAILACCOUNTID = "CLINICDETAILACCOUNTID";
		public const string C_MATERIALSEXPEND_DETAIL_INVOICEID = "INVOICEID";
		public const string C_MATERIALSEXPEND_DETAIL_PATIENTNAME = "PATIENTNAME";
		public const string C_MATERIALSEXPEND_DETAIL_CHARGEITEM = "CHARGEITEM";
		public const string C_MATERIALSEXPEND_DETAIL_AccountAmount = "AccountAmount";
		public const string C_MATERIALSEXPEND_DETAIL_Operator = "Operator";
		public const string C_MATERIALSEXPEND_DETAIL_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string C_MATERIALSEXPEND_DETAIL_CANCELMARK = "CANCELMARK";
		public const string C_MATERIALSEXPEND_DETAIL_DRUGSTOREID = "DRUGSTOREID";
		public const string C_MATERIALSEXPEND_DETAIL_DRUGSTORE = "DRUGSTORE";
		public const string C_MATERIALSEXPEND_DETAIL_REGISTEROFFICEID = "REGISTEROFFICEID";
		public const string C_MATERIALSEXPEND_DETAIL_REGISTEROFFICE = "REGISTEROFFICE";
		public const string C_MATERIALSEXPEND_DETAIL_REGISTERID = "REGISTERID";
		public const string C_MATERIALSEXPEND_DETAIL_DIAGNOSEID = "DIAGNOSEID";
		public const string C_MATERIALSEXPEND_DETAIL_LEECHDOMDETAILNO = "LEECHDOMDETAILNO";
		public const string C_MATERIALSEXPEND_DETAIL_BATCHSERIAL = "BATCHSERIAL";
		public const string C_MATERIALSEXPEND_DETAIL_AMOUNT = "AMOUNT";
		public const string C_MATERIALSEXPEND_DETAIL_RETAILPRICE = "RETAILPRICE";
		public const string C_MATERIALSEXPEND_DETAIL_TOTALMONEY = "TOTALMONEY";
		public const string C_MATERIALSEXPEND_DETAIL_WHOLESALEPRICE = "WHOLESALEPRICE";
		public const string C_MATERIALSEXPEND_DETAIL_BUYPRICE = "BUYPRICE";
		public const string C_MATERIALSEXPEND_DETAIL_OPERATEDATE = "OPERATEDATE";
		public const string C_MATERIALSEXPEND_DETAIL_OPERATORID = "OPERATORID";
		public const string C_MATERIALSEXPEND_DETAIL_LeechdomName = "LEECHDOMNAME";
		public const string C_MATERIALSEXPEND_DETAIL_CURRENCYNAME = "CURRENCYNAME";
		public const string C_MATERIALSEXPEND_DETAIL_Specs = "SPECS";
		public const string C_MATERIALSEXPEND_DETAIL_Pack = "PACK";
		public const string C_MATERIALSEXPEND_DETAIL_Unit = "UNIT";
		public const string C_MATERIALSEXPEND_DETAIL_ProductArea = "PRODUCTAREA";
		public const string C_MATERIALSEXPEND_DETAIL_BatchCalculate = "BATCHCALCULATE";
		public const string C_MATERIALSEXPEND_DETAIL_LeaveFactoryDate = "LEAVEFACTORYDATE";
		public const string C_MATERIALSEXPEND_DETAIL_invalidationDate = "INVALIDATIONDATE";
		public const string C_MATERIALSEXPEND_DETAIL_BatchNo = "BATCHNO";
		public const string C_MATERIALSEXPEND_DETAIL_PackAmount = "PACKAMOUNT";
		public const string C_MATERIALSEXPEND_DETAIL_Ratio = "RATIO";
		public const string C_MATERIALSEXPEND_DETAIL_PackRetailPrice = "PACKRETAILPRICE";
		public const string C_MATERIALSEXPEND_DETAIL_Money = "MONEY";
		public const string C_MATERIALSEXPEND_DETAIL_ChangeRatio = "CHANGERATIO";
		public const string C_MATERIALSEXPEND_DETAIL_PlCode = "PLCODE";
		public const string C_MATERIALSEXPEND_DETAIL_ETrademark = "ETRADEMARK";
		public const string C_MATERIALSEXPEND_DETAIL_NewBatchserial = "NEWBATCHSERIAL";
		public const string C_MATERIALSEXPEND_DETAIL_BuyMoney = "BUYMONEY";
		/// <summary>
		/// The column itself is created from the literal "DOSAGETYPE". Indexing it with this
		/// mixed-case constant depends on the column collection falling back to a case-insensitive
		/// match.
		/// </summary>
		public const string C_MATERIALSEXPEND_DETAIL_DosageType = "DosageType";
		public const string C_MATERIALSEXPEND_DETAIL_RECIPROCITY = "RECIPROCITY";
		public const string C_MATERIALSEXPEND_DETAIL_BARCODE = "BARCODE";
		public const string C_MATERIALSEXPEND_DETAIL_STORAGEAMOUNT = "STORAGEAMOUNT";



		/// <summary>
		/// Scratch fields used only inside BuildDataTables. After deserializing construction they
		/// are never assigned and stay null.
		/// </summary>
		private System.Data.DataTable table;
		private DataColumn col;
		private ArrayList list;

		public ClinicMaterialsExpendDetailData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Tables come back from the serialized stream, so BuildDataTables must not run here.
		/// Adding the same-named table again would make Tables.Add throw DuplicateNameException.
		/// </summary>
		private ClinicMaterialsExpendDetailData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		/// <summary>
		/// Adds the columns, then the key, then registers the table. Calling it a second time on
		/// one instance would fail on the duplicate table name.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("C_MATERIALSEXPEND_DETAIL");
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_CLINICDETAILACCOUNTID,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_INVOICEID,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_PATIENTNAME,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_AccountAmount,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_Operator,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_CHARGEITEM,typeof(string));//收费项目
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_DETAILACCOUNTID,typeof(string));
			// CANCELMARK is half of the key. For example, detail id "D1" may hold one row with
			// mark 0 and another with mark 1, but a second row with "D1" and 0 is rejected.
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_CANCELMARK,typeof(int));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_DRUGSTOREID,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_DRUGSTORE,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_REGISTEROFFICEID,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_REGISTEROFFICE,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_REGISTERID,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_DIAGNOSEID,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_LEECHDOMDETAILNO,typeof(string));
			// Quantities and prices are decimal, but PACKAMOUNT and STORAGEAMOUNT below are
			// strings, so any arithmetic on those two needs a parse first.
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_AMOUNT,typeof(decimal));//出库数量
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_RETAILPRICE,typeof(decimal));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_TOTALMONEY,typeof(decimal));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_WHOLESALEPRICE,typeof(decimal));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_BUYPRICE,typeof(decimal));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_OPERATEDATE,typeof(DateTime));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_OPERATORID,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_LeechdomName,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_CURRENCYNAME,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_Specs,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_Pack,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_Unit,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_ProductArea,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_BatchCalculate,typeof(int));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_LeaveFactoryDate,typeof(DateTime));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_invalidationDate,typeof(DateTime));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_BATCHSERIAL,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_BatchNo,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_PackAmount,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_Ratio,typeof(decimal));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_PackRetailPrice,typeof(decimal));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_Money,typeof(decimal));
			// PAYMENT has no name constant, so it is reached only through this literal.
			table.Columns.Add("PAYMENT",typeof(decimal));//实收金额
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_ChangeRatio,typeof(int));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_PlCode,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_ETrademark,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_NewBatchserial,typeof(bool));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_BuyMoney,typeof(decimal));
			table.Columns.Add("DOSAGETYPE",typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_RECIPROCITY,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_BARCODE,typeof(string));
			table.Columns.Add(C_MATERIALSEXPEND_DETAIL_STORAGEAMOUNT,typeof(string));
			
			
			// Key columns are collected in the order DETAILACCOUNTID, then CANCELMARK. Rows.Find
			// expects its values in that order, e.g. Find(new object[] { "D1", 0 }).
			list = new ArrayList();
			col = table.Columns[C_MATERIALSEXPEND_DETAIL_DETAILACCOUNTID];
			list.Add(col);
			col = table.Columns[C_MATERIALSEXPEND_DETAIL_CANCELMARK];
			list.Add(col);
			
			// Setting PrimaryKey adds a unique constraint over the pair and disallows DBNull in
			// both columns. Rows.Add then throws ConstraintException for a duplicate pair and
			// NoNullAllowedException when a key value is missing.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			
			Tables.Add(table);
			
				
		}
	}
}
