/*
 * Builds a DataSet with one table, T_OFFICEDRUG_STORAGE, holding per-office stock of drug batches:
 * codes, prices, current amount, validity date, storage place and stock unit. The public
 * constructor defines the columns and a three-part primary key; the serialization constructor lets
 * the DataSet base restore them.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Resources;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// OfficeDrugStorageData 的摘要说明。
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class OfficeDrugStorageData:DataSet
	{
		//要素

		/// <summary>
		/// 药品编码(批发商)
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_LEECHDOMNO="LEECHDOMNO";
		/// <summary>
		/// 药品批号 主键
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_BATCHSERIAL="BATCHSERIAL";
		/// <summary>
		/// 科室代码
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_OFFICEID="OFFICEID";
		/// <summary>
		/// 批发批号（流水号）
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_BATCHNO="BATCHNO";
		/// <summary>
		/// 进价
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_BUYPRICE="BUYPRICE";
		/// <summary>
		/// 批发价
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_WHOLESALEPRICE="WHOLESALEPRICE";

		/// <summary>
		/// 当前数量
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_AMOUNT="AMOUNT";
		/// <summary>
		/// 有效期
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_VALIDITY="VALIDITY";
		/// <summary>
		/// 存放位置
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_PUTPLACE="PUTPLACE";
		/// <summary>
		/// 库存单位(批发商)
		/// </summary>
		public const string T_OFFICEDRUG_STORAGE_STOCKUNITID="STOCKUNITID";

		/// <summary>
		/// Filled only by BuildDataTables, so they stay null after deserialization.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		public OfficeDrugStorageData():base()
		{
			BuildDataTables();
		}


		private OfficeDrugStorageData(SerializationInfo info, StreamingContext context): base(info, context)
		{}

		/// <summary>
		/// 构造数据集科室药房表
		/// </summary>
		private void BuildDataTables()
		{
			table=new DataTable("T_OFFICEDRUG_STORAGE");
			
			table.Columns.Add(T_OFFICEDRUG_STORAGE_LEECHDOMNO, typeof(string));
			table.Columns.Add(T_OFFICEDRUG_STORAGE_BATCHSERIAL, typeof(string));
			table.Columns.Add(T_OFFICEDRUG_STORAGE_OFFICEID, typeof(string));
			table.Columns.Add(T_OFFICEDRUG_STORAGE_BATCHNO, typeof(string));
			table.Columns.Add(T_OFFICEDRUG_STORAGE_BUYPRICE, typeof(decimal));
			table.Columns.Add(T_OFFICEDRUG_STORAGE_WHOLESALEPRICE, typeof(decimal));
			// The amount is decimal, so fractional quantities are held exactly.
			table.Columns.Add(T_OFFICEDRUG_STORAGE_AMOUNT, typeof(decimal));
			table.Columns.Add(T_OFFICEDRUG_STORAGE_VALIDITY, typeof(DateTime));
			table.Columns.Add(T_OFFICEDRUG_STORAGE_PUTPLACE, typeof(string));
			table.Columns.Add(T_OFFICEDRUG_STORAGE_STOCKUNITID, typeof(string));
			
			list=new ArrayList();
			col=table.Columns[T_OFFICEDRUG_STORAGE_LEECHDOMNO];
			list.Add(col);
			col=table.Columns[T_OFFICEDRUG_STORAGE_BATCHSERIAL];
			list.Add(col);
			col=table.Columns[T_OFFICEDRUG_STORAGE_OFFICEID];
			list.Add(col);
			// Key is LEECHDOMNO, BATCHSERIAL and OFFICEID together: batch "B1" of drug "D1" can
			// have one row in office "O1" and another in "O2", but a second row for ("D1", "B1",
			// "O1") raises a ConstraintException. All three columns stop accepting null.
			table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));

			this.Tables.Add(table); 
		}
	}
}
