/*
 * Builds a DataSet with one table, O_OPERATIONRECODE, whose columns are named by the constants and
 * are mostly strings, with AGE and ID as Int32 and BEFORESDATE as DateTime. The constructor
 * creates the columns, keys the table on ID and then adds it to Tables; an instance made by
 * deserialization takes its schema from the serialized data instead.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Operation {

[Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("Code")]
public class OperationRecodeData : DataSet {

	#region 从表结构

	public const string O_OPERATIONRECODE_INHOSID = "INHOSID";

	public const string O_OPERATIONRECODE_CLINICID = "CLINICID";

	public const string O_OPERATIONRECODE_PATIENTNAME = "PATIENTNAME";

	public const string O_OPERATIONRECODE_SEX = "SEX";

	public const string O_OPERATIONRECODE_AGE = "AGE";

	public const string O_OPERATIONRECODE_BEFORESDATE = "BEFORESDATE";

	public const string O_OPERATIONRECODE_DIAGNOSEBEFORE = "DIAGNOSEBEFORE";

	public const string O_OPERATIONRECODE_DIAGNOSEAFTER = "DIAGNOSEAFTER";

	public const string O_OPERATIONRECODE_OPERATIONNAME = "OPERATIONNAME";

	public const string O_OPERATIONRECODE_HOCUSMAN = "HOCUSMAN";

	public const string O_OPERATIONRECODE_HOCUSTYPE = "HOCUSTYPE";

	public const string O_OPERATIONRECODE_OPERATIONSTEP = "OPERATIONSTEP";

	public const string O_OPERATIONRECODE_AFTERSINSTANCE = "AFTERSINSTANCE";

	public const string O_OPERATIONRECODE_OPERATIONOFFICE = "OPERATIONOFFICE";

	public const string O_OPERATIONRECODE_ID = "ID";

	public const string O_OPERATIONRECODE_OPERATOR = "OPERATOR";
	public const string O_OPERATIONRECODE_ASSISTANT = "ASSISTANT";
	private DataTable table;

	private DataColumn col;

	private ArrayList list;
	#endregion
	#region 反序列化构造函数
	/// <summary>
	/// Called by runtime serialization; base DataSet rebuilds the tables from info, so table, col
	/// and list are never set on this path.
	/// </summary>
	private OperationRecodeData (SerializationInfo info, StreamingContext context) : base (info, context) {
	}
	#endregion
	#region 构造函数
	public OperationRecodeData () {
		BuildDataTables ();
	}
	#endregion
	#region 构建表结构
	private void BuildDataTables () {
		table = new DataTable ("O_OPERATIONRECODE");

		table.Columns.Add (O_OPERATIONRECODE_INHOSID, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_CLINICID, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_PATIENTNAME, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_SEX, typeof (System.String));

		// AGE holds whole numbers only, so a value that cannot be converted to Int32 is rejected
		// when it is set on a row.
		table.Columns.Add (O_OPERATIONRECODE_AGE, typeof (System.Int32));

		// BEFORESDATE is typed DateTime, so it carries a time of day as well as a date.
		table.Columns.Add (O_OPERATIONRECODE_BEFORESDATE, typeof (System.DateTime));

		table.Columns.Add (O_OPERATIONRECODE_DIAGNOSEBEFORE, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_DIAGNOSEAFTER, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_OPERATIONNAME, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_HOCUSMAN, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_HOCUSTYPE, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_OPERATIONSTEP, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_AFTERSINSTANCE, typeof (System.String));

		table.Columns.Add (O_OPERATIONRECODE_OPERATIONOFFICE, typeof (System.String));

		// ID is Int32 and is the table's only key column, so Rows.Find on this table takes a
		// single integer.
		table.Columns.Add (O_OPERATIONRECODE_ID, typeof (System.Int32));

		table.Columns.Add (O_OPERATIONRECODE_OPERATOR, typeof (System.String));
		table.Columns.Add (O_OPERATIONRECODE_ASSISTANT, typeof (System.String));

		list = new ArrayList ();

		// With ID as the sole key it becomes non-null and unique: two rows may share every other
		// value, but adding a second row with ID 7 throws a ConstraintException.
		col = table.Columns[O_OPERATIONRECODE_ID];
		list.Add (col);

		table.PrimaryKey = (DataColumn[])list.ToArray (typeof (DataColumn));

		Tables.Add (table);

	}
	#endregion
}
}
