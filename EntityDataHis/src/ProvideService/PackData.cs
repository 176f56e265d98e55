/*
 * Builds a DataSet with one table, PRS_PACK, keyed on the pair PACKNO and PACKSMALLNO. One pack
 * number can therefore carry many rows, told apart by their small number. The public constructor
 * builds the columns and key and then adds the table. The serialization constructor leaves table
 * rebuilding to the DataSet base. Callers refer to columns through the string constants, which are
 * the exact column names.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.ProvideService {
#region PackData
[Serializable]
[DesignerCategory("Code")]
public class PackData : DataSet  {
	public const string PRS_PACK_AMOUNT = "AMOUNT";
	public const string PRS_PACK_AUDITINGOPERATORID = "AUDITINGOPERATORID";
	public const string PRS_PACK_AUDITINGTIME = "AUDITINGTIME";
	public const string PRS_PACK_BELONGOFFICEID = "BELONGOFFICEID";
	public const string PRS_PACK_DESINFECTIONNO = "DESINFECTIONNO";
	public const string PRS_PACK_DESINFECTIONPRICE = "DESINFECTIONPRICE";
	public const string PRS_PACK_DESINFECTIONSMALLNO = "DESINFECTIONSMALLNO";
	public const string PRS_PACK_MARK = "MARK";
	public const string PRS_PACK_MONEY = "MONEY";
	public const string PRS_PACK_OPERATEDATE = "OPERATEDATE";
	public const string PRS_PACK_OPERATETIME = "OPERATETIME";
	public const string PRS_PACK_OPERATORID = "OPERATORID";
	public const string PRS_PACK_PACKAGEID = "PACKAGEID";
	public const string PRS_PACK_PACKNO = "PACKNO";
	public const string PRS_PACK_PROVIDEPRICE = "PROVIDEPRICE";
	public const string PRS_PACK_PACKSMALLNO = "PACKSMALLNO";
	public const string PRS_PACK_STOREROOMID = "STOREROOMID";
	public const string PRS_PACK_PACKSTATE = "PACKSTATE";
	public const string PRS_PACK_PACKAGENAME = "PACKAGENAME";
	public const string PRS_PACK_SPECS = "SPECS";
	public const string PRS_PACK_BELONGOFFICE = "BELONGOFFICE";
	public const string PRS_PACK_STORAGEAMOUNT = "STORAGEAMOUNT";
	public const string PRS_PACK_SELECTSTATE = "SELECTSTATE";
	public const string PRS_PACK_SPELLNO = "SPELLNO";

	/// <summary>
	/// Working references for BuildDataTables. Nothing else reads them, and they are null in a
	/// deserialized instance.
	/// </summary>
	private DataTable table;
	private DataColumn col;
	private ArrayList list;

	private PackData(SerializationInfo info, StreamingContext context) : base(info ,context) {		
	}
	public PackData () {
		BuildDataTables();
	}

	#region private void BuildDataTables() 建立数据表。
	private void BuildDataTables ()	{
		#region PRS_PACK
		table = new DataTable("PRS_PACK");
			table.Columns.Add(PRS_PACK_AMOUNT,typeof(int)); // 包内数量
			table.Columns.Add(PRS_PACK_AUDITINGOPERATORID,typeof(string)); // 审核操作员ID
			table.Columns.Add(PRS_PACK_AUDITINGTIME,typeof(DateTime)); // 审核时间
			table.Columns.Add(PRS_PACK_BELONGOFFICEID,typeof(string)); // 所属科室ID
			table.Columns.Add(PRS_PACK_DESINFECTIONNO,typeof(string)); // 消毒申请单号
			table.Columns.Add(PRS_PACK_DESINFECTIONPRICE,typeof(decimal)); // 消毒价格
			table.Columns.Add(PRS_PACK_DESINFECTIONSMALLNO,typeof(int)); // 消毒小单号
			table.Columns.Add(PRS_PACK_MARK,typeof(string)); // 标记
			table.Columns.Add(PRS_PACK_MONEY,typeof(decimal)); // 金额
			table.Columns.Add(PRS_PACK_OPERATEDATE,typeof(DateTime)); // 操作日期
			table.Columns.Add(PRS_PACK_OPERATETIME,typeof(DateTime)); // 操作时间
			table.Columns.Add(PRS_PACK_OPERATORID,typeof(string)); // 操作员ID
			table.Columns.Add(PRS_PACK_PACKAGEID,typeof(int)); // 物品ID
			table.Columns.Add(PRS_PACK_PACKNO,typeof(string)); // 打包单号
			table.Columns.Add(PRS_PACK_PROVIDEPRICE,typeof(decimal)); // 供应价格
			table.Columns.Add(PRS_PACK_PACKSMALLNO,typeof(int)); // 打包小单号
			table.Columns.Add(PRS_PACK_STOREROOMID,typeof(string)); // 所属库房ID
			table.Columns.Add(PRS_PACK_PACKSTATE,typeof(int)); // 包状态
			table.Columns.Add(PRS_PACK_PACKAGENAME,typeof(string)); // 物品名称
			table.Columns.Add(PRS_PACK_SPECS,typeof(string)); // 物品规格
			table.Columns.Add(PRS_PACK_BELONGOFFICE,typeof(string)); // 所属科室
			table.Columns.Add(PRS_PACK_STORAGEAMOUNT,typeof(int)); // 库存数量
			// SELECTSTATE is the only bool column. A new row leaves it DBNull until set, so
			// casting it to bool before a value is assigned throws.
			table.Columns.Add(PRS_PACK_SELECTSTATE,typeof(bool)); // 选择状态
			table.Columns.Add(PRS_PACK_SPELLNO,typeof(string)); // 拼音助记符

		// Key order follows the order in which columns are added to this list, not the table's
		// column order.
		list = new ArrayList();
		col = table.Columns[PRS_PACK_PACKNO];
		list.Add(col);
		col = table.Columns[PRS_PACK_PACKSMALLNO];
		list.Add(col);
		
		// The composite key forbids DBNull in both columns and rejects a second row with the same
		// pair. Lookups pass values in list order: Rows.Find(new object[] { packNo, 2 }) finds
		// small number 2 of that pack. Rows with small numbers 1 and 2 under one pack number can
		// both exist.
		table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
		
		this.Tables.Add(table);
		#endregion
	}
	#endregion
}


#endregion
}
