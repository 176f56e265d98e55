/*
 * Builds a DataSet with one storage-entry detail table, T_INLIST_STOREROOM, of sixteen columns
 * keyed by the pair of entry number and item number. The constants name the columns for callers.
 * The public constructor builds the table and key; deserialization restores them through the
 * DataSet base.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// 入库管理明细表(T_INLIST_STOREROOM)
	/// </summary>
	[Serializable(),DesignerCategoryAttribute("Code")]
	public class InListStoreRoomData:DataSet
	{
		public const string INSTORAGENO_FIELD = "INSTORAGENO";
		public const string SMALLSTORAGENO_FIELD = "SMALLSTORAGENO";
		public const string LEECHDOMNO_FIELD = "LEECHDOMNO";
		public const string LEAVEFACTORYDATE_FIELD = "LEAVEFACTORYDATE";
		public const string INVALIDATIONDATE_FIELD = "INVALIDATIONDATE";
		public const string BATCHSERIAL_FIELD = "BATCHSERIAL";
		public const string BATCHNO_FIELD = "BATCHNO";
		public const string AMOUNT_FIELD = "AMOUNT";
		public const string BUYPRICE_FIELD = "BUYPRICE";
		public const string RATIO_FIELD = "RATIO";
		public const string WHOLESALEPRICE_FIELD = "WHOLESALEPRICE";
		public const string RETAILPRICE_FIELD = "RETAILPRICE";
		public const string MONEY_FIELD = "MONEY";
		public const string PLCODE_FIELD = "PLCODE";
		public const string ETRADEMARK_FIELD = "ETRADEMARK";
		public const string INSPECTIONCERNO_FIELD = "INSPECTIONCERNO";

		/// <summary>
		/// Working fields for BuildDataTables only; the table is then reached through Tables.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		/// <summary>
		/// Private serialization constructor: the DataSet base rebuilds the table and its
		/// two-column key from the stream.
		/// </summary>
		private InListStoreRoomData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public InListStoreRoomData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			//入库管理明细表
			table = new DataTable("T_INLIST_STOREROOM");
			table.Columns.Add(INSTORAGENO_FIELD, typeof (String));//入库单号
			// SMALLSTORAGENO is an int and is the second part of the key, numbering the items
			// within one entry.
			table.Columns.Add(SMALLSTORAGENO_FIELD, typeof (int));	//分项入库单号
			table.Columns.Add(LEECHDOMNO_FIELD, typeof (String));//药剂编号
			table.Columns.Add(LEAVEFACTORYDATE_FIELD, typeof (DateTime));//出厂日期
			table.Columns.Add(INVALIDATIONDATE_FIELD, typeof (DateTime));//失效日期
			table.Columns.Add(BATCHSERIAL_FIELD, typeof (String));//批次号
			table.Columns.Add(BATCHNO_FIELD, typeof (String));//批号
			// AMOUNT is an int here, so this table holds whole quantities only.
			table.Columns.Add(AMOUNT_FIELD, typeof (int));//数量
			table.Columns.Add(BUYPRICE_FIELD, typeof (decimal));//进价
			table.Columns.Add(RATIO_FIELD, typeof (decimal));	//进价系数
			table.Columns.Add(WHOLESALEPRICE_FIELD, typeof (decimal));//批发价
			table.Columns.Add(RETAILPRICE_FIELD, typeof (decimal));//零售价
			// MONEY is stored as given; nothing in this class derives it from AMOUNT, BUYPRICE or
			// RATIO.
			table.Columns.Add(MONEY_FIELD, typeof (decimal));//采购金额
			table.Columns.Add(PLCODE_FIELD, typeof (String));//药剂编码
			table.Columns.Add(ETRADEMARK_FIELD, typeof (String));//药剂英文商标
			table.Columns.Add(INSPECTIONCERNO_FIELD, typeof(String));	//检验证书号
			//添加主键约束
			list = new ArrayList();
			// The key is INSTORAGENO and then SMALLSTORAGENO. Rows ("R1", 1) and ("R1", 2) can
			// coexist, but a second ("R1", 1) throws ConstraintException. Rows.Find needs new
			// object[] { "R1", 1 }, in this column order.
			col = table.Columns[INSTORAGENO_FIELD];
			list.Add(col);
			col = table.Columns[SMALLSTORAGENO_FIELD];
			list.Add(col);
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof (DataColumn));
			this.Tables.Add(table);
		}
	}
}
