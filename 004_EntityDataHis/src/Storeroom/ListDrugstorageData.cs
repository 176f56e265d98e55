using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// Typed DataSet for the T_LISTDRUG_STORAGE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class ListDrugstorageData : DataSet
	{
		#region T_LISTDRUG_STORAGE
		public const string T_LISTDRUG_STORAGE_DRUGSTOREID = "DRUGSTOREID";
		public const string T_LISTDRUG_STORAGE_STOCKUNITID = "STOCKUNITID";
		public const string T_LISTDRUG_STORAGE_BATCHSERIAL = "BATCHSERIAL";
		public const string T_LISTDRUG_STORAGE_LEECHDOMNO = "LEECHDOMNO";
		public const string T_LISTDRUG_STORAGE_AMOUNT = "AMOUNT";
		public const string T_LISTDRUG_STORAGE_BUYPRICE = "BUYPRICE";
		public const string T_LISTDRUG_STORAGE_PUTPLACE = "PUTPLACE";
		public const string T_LISTDRUG_STORAGE_WHOLESALEPRICE = "WHOLESALEPRICE";
		public const string T_LISTDRUG_STORAGE_VALIDITY = "VALIDITY";
		public const string T_LISTDRUG_STORAGE_BATCHNO = "BATCHNO";
		#endregion

		DataTable table = null;

		public ListDrugstorageData()
		{
			BuildDataTables();
		}

		protected ListDrugstorageData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_LISTDRUG_STORAGE");
			table.Columns.Add(T_LISTDRUG_STORAGE_DRUGSTOREID, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_STOCKUNITID, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_BATCHSERIAL, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_LEECHDOMNO, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_AMOUNT, typeof(decimal));
			table.Columns.Add(T_LISTDRUG_STORAGE_BUYPRICE, typeof(decimal));
			table.Columns.Add(T_LISTDRUG_STORAGE_PUTPLACE, typeof(string));
			table.Columns.Add(T_LISTDRUG_STORAGE_WHOLESALEPRICE, typeof(decimal));
			table.Columns.Add(T_LISTDRUG_STORAGE_VALIDITY, typeof(DateTime));
			table.Columns.Add(T_LISTDRUG_STORAGE_BATCHNO, typeof(string));
			// OutStoreRoomDAO finds a row by drug, batch serial and drugstore, in that order.
			table.PrimaryKey = new DataColumn[] { table.Columns[T_LISTDRUG_STORAGE_LEECHDOMNO], table.Columns[T_LISTDRUG_STORAGE_BATCHSERIAL], table.Columns[T_LISTDRUG_STORAGE_DRUGSTOREID] };
			Tables.Add(table);
		}
	}
}
