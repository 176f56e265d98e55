/*
 * Builds a DataSet with one table, H_INHOSLEECHDOM_RECORD, of twenty-four columns. Twenty are
 * named by the public constants, and four are added by literal name: ANTIBACTERIALLEVEL,
 * DETAILACCOUNTID, LEECHDOMSTATE and ORDERID. The primary key is made of three of those literal
 * columns, not LEECHDOMNO. The public constructor calls BuildDataTables once, and the
 * serialization constructor relies on the DataSet base to restore the table.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// OfficeLeechdomData 的摘要说明。
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class OfficeLeechdomData : DataSet
	{
		/// <summary> 
		/// 住院用药记录，主表名称
		/// </summary>
		
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMNO = "LEECHDOMNO";
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMNAME = "LEECHDOMNAME";
		public const string H_INHOSLEECHDOM_RECORD_SPECS = "SPECS";
		public const string H_INHOSLEECHDOM_RECORD_UNIT = "UNIT";
		public const string H_INHOSLEECHDOM_RECORD_UNITPRICE = "UNITPRICE";
		public const string H_INHOSLEECHDOM_RECORD_AMOUNT = "AMOUNT";
		public const string H_INHOSLEECHDOM_RECORD_MONEY = "MONEY";
		public const string H_INHOSLEECHDOM_RECORD_DOSAGE = "DOSAGE";
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMALIAS = "LEECHDOMALIAS";
		public const string H_INHOSLEECHDOM_RECORD_CURRENCYNAME = "CURRENCYNAME";
		public const string H_INHOSLEECHDOM_RECORD_TJHUNITPRICE = "TJHUNITPRICE";
		public const string H_INHOSLEECHDOM_RECORD_TJHMONEY = "TJHMONEY";
		public const string H_INHOSLEECHDOM_RECORD_COLOR = "COLOR";
		public const string H_INHOSLEECHDOM_RECORD_LEECHDOMCHANGECOLOR = "LEECHDOMCHANGECOLOR";
		public const string H_INHOSLEECHDOM_RECORD_SHOWAMOUNT = "SHOWAMOUNT";
		public const string H_INHOSLEECHDOM_RECORD_PHARMACYID = "PHARMACYID";
		public const string H_INHOSLEECHDOM_RECORD_PHARMACYSHOWPACK = "PHARMACYSHOWPACK";
		public const string H_INHOSLEECHDOM_RECORD_PACK = "PACK";
		public const string H_INHOSLEECHDOM_RECORD_DOSAGETYPE = "DOSAGETYPE";
		public const string H_INHOSLEECHDOM_RECORD_PRODUCTAREA = "PRODUCTAREA";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		/// <summary>
		/// Used on deserialization; the base restores the saved table, so BuildDataTables is
		/// skipped to avoid adding a duplicate table name.
		/// </summary>
		private OfficeLeechdomData(SerializationInfo info, StreamingContext context):base(info,context)
		{

		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public OfficeLeechdomData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("H_INHOSLEECHDOM_RECORD");

			// Column order differs from the constant declarations (LEECHDOMALIAS is third here),
			// which matters to any code reading columns by index.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMNO,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMNAME,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMALIAS,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_SPECS,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_UNIT,typeof(string));
			// Prices, quantities and money are decimal, while SHOWAMOUNT further down is a string,
			// so a formatted amount and the numeric AMOUNT are held separately.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_UNITPRICE,typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_AMOUNT,typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_MONEY,typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSAGE,typeof(decimal));//剂量：例如 1 袋
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_CURRENCYNAME,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_TJHUNITPRICE,typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_TJHMONEY,typeof(decimal));
			// COLOR and LEECHDOMCHANGECOLOR are the only Int32 columns in this table.
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_COLOR,typeof(Int32));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_LEECHDOMCHANGECOLOR,typeof(Int32));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_SHOWAMOUNT,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PHARMACYID,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PHARMACYSHOWPACK,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PACK,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_DOSAGETYPE,typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_RECORD_PRODUCTAREA,typeof(string));  
			// These four columns have no constants, so callers must use the exact literal names,
			// and the key lookups below repeat three of those literals; a rename has to change
			// every occurrence.
			table.Columns.Add("ANTIBACTERIALLEVEL", typeof(string));
			table.Columns.Add("DETAILACCOUNTID", typeof(string));
			table.Columns.Add("LEECHDOMSTATE", typeof(string));
			table.Columns.Add("ORDERID", typeof(string));
			
			

			// The composite key is DETAILACCOUNTID, LEECHDOMSTATE, ORDERID in that order, so
			// Rows.Find takes new object[] { accountId, state, orderId }. All three must be
			// non-null, and adding a row that repeats an existing triple throws
			// ConstraintException.
			list = new ArrayList();
			col = table.Columns["DETAILACCOUNTID"];
			list.Add(col);
			col = table.Columns["LEECHDOMSTATE"];
			list.Add(col);
            col = table.Columns["ORDERID"];
            list.Add(col);
			


			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}
}
