/*
 * Builds a DataSet with one table, PRS_PACKAGESTOREROOMSTORAGE, keyed on four columns. Each
 * combination of storeroom, item, batch and office therefore occupies at most one row. The public
 * constructor defines the columns and key before adding the table, and the serialization
 * constructor relies on the DataSet base to restore it.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.ProvideService {
#region PackageStoreroomStorageData
[Serializable]
[DesignerCategory("Code")]
public class PackageStoreroomStorageData : DataSet  {
	public const string PRS_PACKAGESTOREROOMSTORAGE_AMOUNT = "AMOUNT";
	public const string PRS_PACKAGESTOREROOMSTORAGE_BATCHSERIAL = "BATCHSERIAL";
	public const string PRS_PACKAGESTOREROOMSTORAGE_DESINFECTIONPRICE = "DESINFECTIONPRICE";
	public const string PRS_PACKAGESTOREROOMSTORAGE_PACKAGEID = "PACKAGEID";
	public const string PRS_PACKAGESTOREROOMSTORAGE_PROVIDEPRICE = "PROVIDEPRICE";
	public const string PRS_PACKAGESTOREROOMSTORAGE_PUTPLACE = "PUTPLACE";
	public const string PRS_PACKAGESTOREROOMSTORAGE_STOREROOMID = "STOREROOMID";
	public const string PRS_PACKAGESTOREROOMSTORAGE_BELONGOFFICEID = "BELONGOFFICEID";
	public const string PRS_PACKAGESTOREROOMSTORAGE_VALIDITYDATE = "VALIDITYDATE";

	/// <summary>
	/// Scratch references for BuildDataTables. They are null after deserialization.
	/// </summary>
	private DataTable table;
	private DataColumn col;
	private ArrayList list;

	private PackageStoreroomStorageData(SerializationInfo info, StreamingContext context) : base(info ,context) {		
	}
	public PackageStoreroomStorageData() {
		BuildDataTables();
	}

	#region private void BuildDataTables() 建立数据表。
	private void BuildDataTables ()	{
		#region PRS_PACKAGESTOREROOMSTORAGE
		table = new DataTable("PRS_PACKAGESTOREROOMSTORAGE");
			table.Columns.Add(PRS_PACKAGESTOREROOMSTORAGE_AMOUNT,typeof(int)); // 数量
			table.Columns.Add(PRS_PACKAGESTOREROOMSTORAGE_BATCHSERIAL,typeof(string)); // 批号
			table.Columns.Add(PRS_PACKAGESTOREROOMSTORAGE_DESINFECTIONPRICE,typeof(decimal)); // 消毒价
			table.Columns.Add(PRS_PACKAGESTOREROOMSTORAGE_PACKAGEID,typeof(int)); // 物品ID
			table.Columns.Add(PRS_PACKAGESTOREROOMSTORAGE_PROVIDEPRICE,typeof(decimal)); // 供应价
			table.Columns.Add(PRS_PACKAGESTOREROOMSTORAGE_PUTPLACE,typeof(string)); // 摆放位置
			table.Columns.Add(PRS_PACKAGESTOREROOMSTORAGE_STOREROOMID,typeof(string)); // 所属库房ID
			table.Columns.Add(PRS_PACKAGESTOREROOMSTORAGE_BELONGOFFICEID,typeof(string)); // 科室ID
			table.Columns.Add(PRS_PACKAGESTOREROOMSTORAGE_VALIDITYDATE,typeof(DateTime)); // 有效期

		// The key is STOREROOMID, PACKAGEID, BATCHSERIAL, BELONGOFFICEID in that order, which
		// differs from the column order. Rows.Find takes values in this key order, e.g. new
		// object[] { storeroomId, 7, batchSerial, officeId }.
		list = new ArrayList();
		col = table.Columns[PRS_PACKAGESTOREROOMSTORAGE_STOREROOMID];
		list.Add(col);
		col = table.Columns[PRS_PACKAGESTOREROOMSTORAGE_PACKAGEID];
		list.Add(col);
		col = table.Columns[PRS_PACKAGESTOREROOMSTORAGE_BATCHSERIAL];
		list.Add(col);
		col = table.Columns[PRS_PACKAGESTOREROOMSTORAGE_BELONGOFFICEID];
		list.Add(col);
		
		// All four key columns become non-null, so a stock row without a batch serial cannot be
		// added. The same item and batch held for two offices in one storeroom are two separate
		// rows.
		table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
		
		this.Tables.Add(table);
		#endregion
	}
	#endregion
}
#endregion
}
