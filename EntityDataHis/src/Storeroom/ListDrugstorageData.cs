/*
 * Builds a DataSet with one batch stock table, T_LISTDRUG_STORAGE, of eleven columns keyed by
 * three columns together. The constants name the columns. The public constructor builds the table
 * and key; the private serialization constructor lets the DataSet base restore them from the
 * stream.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// 药库批次库存表(T_LISTDRUG_STORAGE)
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class ListDrugstorageData:DataSet
	{
		/// <summary>
		/// 药品编码
		/// </summary>
		public const string T_LISTDRUG_STORAGE_LEECHDOMNO="LEECHDOMNO";
		/// <summary>
		/// 药品批次号 主键
		/// </summary>
		public const string T_LISTDRUG_STORAGE_BATCHSERIAL="BATCHSERIAL";
		/// <summary>
		/// 药库代码
		/// </summary>
		public const string T_LISTDRUG_STORAGE_DRUGSTOREID="DRUGSTOREID";
		/// <summary>
		/// 批号
		/// </summary>
		public const string T_LISTDRUG_STORAGE_BATCHNO="BATCHNO";
		/// <summary>
		/// 进价
		/// </summary>
		public const string T_LISTDRUG_STORAGE_BUYPRICE="BUYPRICE";
		/// <summary>
		/// 批发价
		/// </summary>
		public const string T_LISTDRUG_STORAGE_WHOLESALEPRICE="WHOLESALEPRICE";
		/// <summary>
		/// 当前数量
		/// </summary>
		public const string T_LISTDRUG_STORAGE_AMOUNT="AMOUNT";
		/// <summary>
		/// 有效期
		/// </summary>
		public const string T_LISTDRUG_STORAGE_VALIDITY="VALIDITY";
		/// <summary>
		/// 存放位置
		/// </summary>
		public const string T_LISTDRUG_STORAGE_PUTPLACE="PUTPLACE";
		/// <summary>
		/// 库存单位(供应商)
		/// </summary>
		public const string T_LISTDRUG_STORAGE_STOCKUNITID="STOCKUNITID";
		/// <summary>
		/// 禁售标志
		/// </summary>
		public const string T_LISTDRUG_STORAGE_BANSELL="BANSELL";

		/// <summary>
		/// Working fields used while the table and its key are assembled.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		public ListDrugstorageData():base()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Deserialization path; the three-column key comes back with the serialized table.
		/// </summary>
		private ListDrugstorageData(SerializationInfo info, StreamingContext context): base(info, context)
		{}

		/// <summary>
		/// 构造数据集药库批次库存表
		/// </summary>
		private void BuildDataTables()
		{
			table=new DataTable("T_LISTDRUG_STORAGE");

			table.Columns.Add(T_LISTDRUG_STORAGE_LEECHDOMNO, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_BATCHSERIAL, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_DRUGSTOREID, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_BATCHNO, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_BUYPRICE, typeof(decimal));
			table.Columns.Add(T_LISTDRUG_STORAGE_WHOLESALEPRICE, typeof(decimal));
			// AMOUNT is decimal, so stock quantities may be fractional.
			table.Columns.Add(T_LISTDRUG_STORAGE_AMOUNT, typeof(decimal));
			// VALIDITY is a DateTime; nothing here compares it with the current date or blocks
			// expired batches.
			table.Columns.Add(T_LISTDRUG_STORAGE_VALIDITY, typeof(DateTime));
			table.Columns.Add(T_LISTDRUG_STORAGE_PUTPLACE, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_STOCKUNITID, typeof(string));
			// BANSELL is text, not a bool, so callers compare it as a string.
			table.Columns.Add(T_LISTDRUG_STORAGE_BANSELL, typeof(string));

			// OutStoreRoomDAO finds rows by (LEECHDOMNO, BATCHSERIAL, DRUGSTOREID), in that order.
			list=new ArrayList();
			// Uniqueness applies to the whole triple. The same BATCHSERIAL may appear under
			// another LEECHDOMNO or DRUGSTOREID, but a repeat of all three throws
			// ConstraintException, and none of the three may be null.
			col=table.Columns[T_LISTDRUG_STORAGE_LEECHDOMNO];
			list.Add(col);
			col=table.Columns[T_LISTDRUG_STORAGE_BATCHSERIAL];
			list.Add(col);
			col=table.Columns[T_LISTDRUG_STORAGE_DRUGSTOREID];
			list.Add(col);
			table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));

			// Registered under its own name, so Tables["T_LISTDRUG_STORAGE"] returns this keyed
			// table.
			this.Tables.Add(table);
		}
	}
}
