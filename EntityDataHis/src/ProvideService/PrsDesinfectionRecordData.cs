/*
 * Builds a DataSet with a header table, PRS_DESINFECTION_RECORD, keyed on DESINFECTIONNO, and a
 * detail table, PRS_DESINFECTION_DETAIL, keyed on DESINFECTIONNO plus DESINFECTIONSMALLNO. It then
 * links the two tables with a relation on DESINFECTIONNO. BuildDataTables must add both tables
 * before creating the relation, because the relation picks its columns by table and column
 * position. The serialization constructor skips all of this and leaves rebuilding the tables and
 * relation to the DataSet base.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.ProvideService {
#region PrsDesinfectionRecordData
[Serializable]
[DesignerCategory("Code")]
public class PrsDesinfectionRecordData : DataSet  {
	public const string PRS_DESINFECTION_RECORD_DESINFECTIONNO = "DESINFECTIONNO";
	/// <summary>
	/// Has the same value as PRS_DESINFECTION_DETAIL_COMMENTARY. Column names only need to be
	/// unique within a table, so both tables can use COMMENTARY.
	/// </summary>
	public const string PRS_DESINFECTION_RECORD_COMMENTARY = "COMMENTARY";
	public const string PRS_DESINFECTION_RECORD_DESINFECTIONEFFECT = "DESINFECTIONEFFECT";
	public const string PRS_DESINFECTION_RECORD_DESINFECTIONSTATE = "DESINFECTIONSTATE";
	public const string PRS_DESINFECTION_RECORD_ENDTIME = "ENDTIME";
	public const string PRS_DESINFECTION_RECORD_OFFICEID = "OFFICEID";
	public const string PRS_DESINFECTION_RECORD_STOREROOMID = "STOREROOMID";
	public const string PRS_DESINFECTION_RECORD_PACKAGESOURCE = "PACKAGESOURCE";
	public const string PRS_DESINFECTION_RECORD_RESPONSIBILITYPERSON = "RESPONSIBILITYPERSON";
	public const string PRS_DESINFECTION_RECORD_STARTTIME = "STARTTIME";
	public const string PRS_DESINFECTION_RECORD_DESINFECTIONTIME = "DESINFECTIONTIME";
	public const string PRS_DESINFECTION_RECORD_OPERATORID = "OPERATORID";
	public const string PRS_DESINFECTION_RECORD_OPERATEDATE = "OPERATEDATE";
	public const string PRS_DESINFECTION_RECORD_AUDITINGFLAG = "AUDITINGFLAG";
	public const string PRS_DESINFECTION_RECORD_AUDITINGPERSON = "AUDITINGPERSON";
	public const string PRS_DESINFECTION_RECORD_AUDITINGTIME = "AUDITINGTIME";
	public const string PRS_DESINFECTION_DETAIL_AMOUNT = "AMOUNT";
	public const string PRS_DESINFECTION_DETAIL_COMMENTARY = "COMMENTARY";
	public const string PRS_DESINFECTION_DETAIL_DESINFECTIONMODE = "DESINFECTIONMODE";
	public const string PRS_DESINFECTION_DETAIL_DESINFECTIONNO = "DESINFECTIONNO";
	public const string PRS_DESINFECTION_DETAIL_DESINFECTIONPRICE = "DESINFECTIONPRICE";
	public const string PRS_DESINFECTION_DETAIL_DESINFECTIONSMALLNO = "DESINFECTIONSMALLNO";
	public const string PRS_DESINFECTION_DETAIL_PACKAGEID = "PACKAGEID";
	public const string PRS_DESINFECTION_DETAIL_PACKAGENAME = "PACKAGENAME";
	public const string PRS_DESINFECTION_DETAIL_MONEY = "MONEY";
	public const string PRS_DESINFECTION_DETAIL_SPECS = "SPECS";
	public const string PRS_DESINFECTION_DETAIL_UNIT = "UNIT";
	public const string PRS_DESINFECTION_DETAIL_STOREROOMAMOUNT = "STOREROOMAMOUNT";

	/// <summary>
	/// Reused for both tables. After the header table is added to Tables, these fields are pointed
	/// at the detail table and end up referring to it.
	/// </summary>
	private DataTable dTable;
	private DataColumn dCol;
	private ArrayList aList;

	private PrsDesinfectionRecordData(SerializationInfo info, StreamingContext context) : base(info ,context) {		
	}
	public PrsDesinfectionRecordData() {
		BuildDataTables();
	}

	#region private void BuildDataTables() 建立数据表。
	private void BuildDataTables ()	{
		#region PRS_DESINFECTION_RECORD
		dTable = new DataTable("PRS_DESINFECTION_RECORD");
			// Written as a literal that matches PRS_DESINFECTION_RECORD_DESINFECTIONNO. It must be
			// the first column because the relation at the end takes Columns[0].
			dTable.Columns.Add("DESINFECTIONNO",typeof(string)); // 消毒申请单号
			dTable.Columns.Add("COMMENTARY",typeof(string)); // 说明
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_DESINFECTIONEFFECT,typeof(string)); // 消毒效果
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_DESINFECTIONSTATE,typeof(string)); // 消毒状态
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_ENDTIME,typeof(DateTime)); // 结束时间
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_OFFICEID,typeof(string)); // 科室ID
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_STOREROOMID,typeof(string)); // 所属库房ID
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_PACKAGESOURCE,typeof(string)); // 物品来源
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_RESPONSIBILITYPERSON,typeof(string)); // 责任人
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_STARTTIME,typeof(DateTime)); // 开始时间
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_DESINFECTIONTIME,typeof(int)); // 消毒时间
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_OPERATORID,typeof(string)); // 操作员ID
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_OPERATEDATE,typeof(DateTime)); // 操作日期
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_AUDITINGFLAG,typeof(int)); // 审核标志
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_AUDITINGPERSON,typeof(string)); // 审核人
			dTable.Columns.Add(PRS_DESINFECTION_RECORD_AUDITINGTIME,typeof(DateTime)); // 审核时间

		aList = new ArrayList();
		dCol = dTable.Columns["DESINFECTIONNO"];
		aList.Add(dCol);
		
		dTable.PrimaryKey = (DataColumn[])aList.ToArray(typeof(DataColumn));
		
		this.Tables.Add(dTable);
		#endregion

		#region PRS_DESINFECTION_DETAIL
		dTable = new DataTable("PRS_DESINFECTION_DETAIL");
			// This column must also stay first, because it is the child side of the relation.
			dTable.Columns.Add("DESINFECTIONNO",typeof(string)); // 消毒申请单号
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_DESINFECTIONSMALLNO,typeof(int)); // 消毒小单号
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_AMOUNT,typeof(int)); // 数量
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_STOREROOMAMOUNT,typeof(int)); // 库房数量
			dTable.Columns.Add("COMMENTARY",typeof(string)); // 说明
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_DESINFECTIONMODE,typeof(string)); // 消毒方式
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_DESINFECTIONPRICE,typeof(decimal)); // 消毒价
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_PACKAGEID,typeof(int)); // 物品ID
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_PACKAGENAME,typeof(string)); // 物品名称
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_MONEY,typeof(decimal)); // 金额
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_SPECS,typeof(string)); // 规格
			dTable.Columns.Add(PRS_DESINFECTION_DETAIL_UNIT,typeof(string)); // 单位

		// A fresh list is needed here. Reusing the header's list would give the detail table a key
		// containing a column from another table, and setting that key throws.
		aList = new ArrayList();
		dCol = dTable.Columns["DESINFECTIONNO"];
		aList.Add(dCol);
		dCol = dTable.Columns[PRS_DESINFECTION_DETAIL_DESINFECTIONSMALLNO];
		aList.Add(dCol);
		
		// The pair key allows many detail rows per DESINFECTIONNO, e.g. "D1" with small numbers 1,
		// 2 and 3. It rejects two rows that share both values.
		dTable.PrimaryKey = (DataColumn[])aList.ToArray(typeof(DataColumn));
		
		this.Tables.Add(dTable);
		#endregion

		// Creates an auto-named relation with a foreign key constraint on the detail column. While
		// constraints are enforced, a detail row whose DESINFECTIONNO has no matching record row
		// cannot be added. By default, deleting or renumbering a record row cascades to its
		// details. Reordering either table's columns would relate whatever columns end up first.
		Relations.Add(Tables[0].Columns[0],Tables[1].Columns[0]);
	}
	#endregion
}
#endregion
}
