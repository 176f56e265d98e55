/*
 * Builds a DataSet holding one table, R_OUTPATIENTWORKCASEREPORT, with twenty columns named by the
 * constants: ten Int32 columns from ZHUANJIA to XIADIDUAN, three Decimal columns ending in SHOURU,
 * REGISTERDATETIME as DateTime, and the remaining identifier and name columns as strings. The
 * constructor builds the columns, sets a three-column key and adds the table to Tables; a
 * deserialized instance takes its schema from the serialized data instead.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.Report_BaseData.DorreNo {

[Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("Code")]
public class OutpatientWorkCaseReportData : DataSet {

	#region 从表结构

	public const string R_OUTPATIENTWORKCASEREPORT_OFFICEID = "OFFICEID";

	public const string R_OUTPATIENTWORKCASEREPORT_REGISTERDATETIME = "REGISTERDATETIME";

	public const string R_OUTPATIENTWORKCASEREPORT_DOCTORID = "DOCTORID";

	public const string R_OUTPATIENTWORKCASEREPORT_ZHUANJIA = "ZHUANJIA";

	public const string R_OUTPATIENTWORKCASEREPORT_PUTONG = "PUTONG";

	public const string R_OUTPATIENTWORKCASEREPORT_JIZHEN = "JIZHEN";

	public const string R_OUTPATIENTWORKCASEREPORT_LIUGUAN = "LIUGUAN";

	public const string R_OUTPATIENTWORKCASEREPORT_QIANGJIU = "QIANGJIU";

	public const string R_OUTPATIENTWORKCASEREPORT_SIWANG = "SIWANG";

	public const string R_OUTPATIENTWORKCASEREPORT_SHUYE = "SHUYE";

	public const string R_OUTPATIENTWORKCASEREPORT_JIZHENSIWANG = "JIZHENSIWANG";

	public const string R_OUTPATIENTWORKCASEREPORT_JIANKANGCHATI = "JIANKANGCHATI";

	public const string R_OUTPATIENTWORKCASEREPORT_XIADIDUAN = "XIADIDUAN";

	public const string R_OUTPATIENTWORKCASEREPORT_ZHUANJIASHOURU = "ZHUANJIASHOURU";

	public const string R_OUTPATIENTWORKCASEREPORT_PUTONGSHOURU = "PUTONGSHOURU";

	public const string R_OUTPATIENTWORKCASEREPORT_JIZHENSHOURU = "JIZHENSHOURU";

	public const string R_OUTPATIENTWORKCASEREPORT_OPERATOR = "OPERATOR";

	public const string R_OUTPATIENTWORKCASEREPORT_OFFICE = "OFFICE";

	public const string R_OUTPATIENTWORKCASEREPORT_DOCTORIDTEMP = "DOCTORIDTEMP";

	public const string R_OUTPATIENTWORKCASEREPORT_DOCTOR = "DOCTOR";
	private DataTable table;

	private DataColumn col;

	private ArrayList list;
	#endregion
	#region 构造函数
	public OutpatientWorkCaseReportData () {
		BuildDataTables ();
	}
	#endregion
	#region 反序列化构造函数
	/// <summary>
	/// Runtime serialization calls this; base DataSet restores the tables, so table, col and list
	/// remain null.
	/// </summary>
	public OutpatientWorkCaseReportData (SerializationInfo info, StreamingContext context) : base (info, context) {
	}
	#endregion
	#region 构建表结构
	private void BuildDataTables () {
		table = new DataTable ("R_OUTPATIENTWORKCASEREPORT");

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_OFFICEID, typeof (System.String));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_REGISTERDATETIME, typeof (System.DateTime));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_DOCTORID, typeof (System.String));

		// OPERATOR is declared after JIZHENSHOURU among the constants but added fourth, so its
		// ordinal is 3 and each Int32 column after it sits one place later than declaration order
		// suggests.
		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_OPERATOR, typeof (System.String));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_ZHUANJIA, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_PUTONG, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_JIZHEN, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_LIUGUAN, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_QIANGJIU, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_SIWANG, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_SHUYE, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_JIZHENSIWANG, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_JIANKANGCHATI, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_XIADIDUAN, typeof (System.Int32));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_ZHUANJIASHOURU, typeof (System.Decimal));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_PUTONGSHOURU, typeof (System.Decimal));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_JIZHENSHOURU, typeof (System.Decimal));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_OFFICE, typeof (System.String));

		// DOCTORIDTEMP is a separate string column from DOCTORID and takes no part in the key.
		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_DOCTORIDTEMP, typeof (System.String));

		table.Columns.Add (R_OUTPATIENTWORKCASEREPORT_DOCTOR, typeof (System.String));

		// The key is OFFICEID, REGISTERDATETIME, DOCTORID in that order, which is also the order
		// Rows.Find needs its values in.
		list = new ArrayList ();

		col = table.Columns[R_OUTPATIENTWORKCASEREPORT_OFFICEID];
		list.Add (col);

		col = table.Columns[R_OUTPATIENTWORKCASEREPORT_REGISTERDATETIME];
		list.Add (col);

		col = table.Columns[R_OUTPATIENTWORKCASEREPORT_DOCTORID];
		list.Add (col);

		// DateTime key values compare the full value including time, so the same office and doctor
		// at 08:00 and at 09:00 on one day make two distinct rows, while an identical triple
		// throws a ConstraintException.
		table.PrimaryKey = (DataColumn[])list.ToArray (typeof (DataColumn));

		Tables.Add (table);

	}
	#endregion
}
}
