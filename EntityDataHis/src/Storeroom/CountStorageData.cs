/*
 * Defines a typed DataSet for T_COUNT_STORAGE, holding a receipt number, a storeroom ID, a decimal
 * amount, a sale-ban flag and a storage place; every column except the amount is text. The public
 * constructor calls BuildDataTables to add the five columns and key them on receipt number plus
 * storeroom ID. The private constructor is the deserialization path.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// CountStorage
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class CountStorageData : System.Data.DataSet
	{
		/// <summary>
		/// 入库单号
		/// </summary>
		public const string T_COUNT_STORAGE_LeechdomNo = "LEECHDOMNO";
		/// <summary>
		/// 药房药库ID
		/// </summary>
		public const string T_COUNT_STORAGE_DrugstoreID = "DRUGSTOREID";
		/// <summary>
		/// 入库 数量
		/// </summary>
		public const string T_COUNT_STORAGE_Amount = "AMOUNT";
		/// <summary>
		/// 是否禁售
		/// </summary>
		public const string T_COUNT_STORAGE_BanSell = "BANSELL";
		/// <summary>
		/// 存放区间
		/// </summary>
		public const string T_COUNT_STORAGE_PutPlace = "PUTPLACE";
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		private CountStorageData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		/// <summary>
		/// Construtor
		/// </summary>
		public CountStorageData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		///  创建表、列
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("T_COUNT_STORAGE");
			table.Columns.Add(T_COUNT_STORAGE_LeechdomNo, typeof(System.String));
			table.Columns.Add(T_COUNT_STORAGE_DrugstoreID, typeof(System.String));
			// AMOUNT is Decimal, so fractional quantities such as 2.5 are stored exactly.
			table.Columns.Add(T_COUNT_STORAGE_Amount, typeof(System.Decimal));
			table.Columns.Add(T_COUNT_STORAGE_BanSell, typeof(System.String));
			table.Columns.Add(T_COUNT_STORAGE_PutPlace, typeof(System.String));
			list = new ArrayList();
			col = table.Columns[T_COUNT_STORAGE_LeechdomNo];
			list.Add(col);
			col = table.Columns[T_COUNT_STORAGE_DrugstoreID];
			list.Add(col);
			// With this composite key, receipt 'R1' may appear once for each storeroom, but a
			// second 'R1' row for the same storeroom is rejected.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}
}
