/*
 * Describes report fields as rows of one table, R_FIELDDESCRIPTIONTABLE: the constructor adds
 * fourteen columns named by the constants, keys them on REPORTID plus FIELDID and adds the table
 * to Tables. ISTWODIMENSIONAL and ISSELECTED are stored as Int32 rather than Boolean, as are
 * DATATYPE, LENGTH, PRECISION, DATASOURCEREFERENCE and FIELDNAMEDISPLAYINDEX; the other seven
 * columns are strings.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.ReportCommon {

[Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("Code")]
public class FieldDescriptionTableData : DataSet {

	#region 从表结构

	public const string R_FIELDDESCRIPTIONTABLE_ISTWODIMENSIONAL = "ISTWODIMENSIONAL";

	public const string R_FIELDDESCRIPTIONTABLE_DEFAULTVALUE = "DEFAULTVALUE";

	public const string R_FIELDDESCRIPTIONTABLE_ISSELECTED = "ISSELECTED";

	public const string R_FIELDDESCRIPTIONTABLE_REPORTID = "REPORTID";

	public const string R_FIELDDESCRIPTIONTABLE_FIELDID = "FIELDID";

	public const string R_FIELDDESCRIPTIONTABLE_FIELDNAME = "FIELDNAME";

	public const string R_FIELDDESCRIPTIONTABLE_FIELDCHINESENAME = "FIELDCHINESENAME";

	public const string R_FIELDDESCRIPTIONTABLE_DATATYPE = "DATATYPE";

	public const string R_FIELDDESCRIPTIONTABLE_LENGTH = "LENGTH";

	public const string R_FIELDDESCRIPTIONTABLE_PRECISION = "PRECISION";

	public const string R_FIELDDESCRIPTIONTABLE_DATASOURCEREFERENCE = "DATASOURCEREFERENCE";

	public const string R_FIELDDESCRIPTIONTABLE_FIELDNAMEDISPLAYINDEX = "FIELDNAMEDISPLAYINDEX";

	public const string R_FIELDDESCRIPTIONTABLE_FORMULA = "FORMULA";

	public const string R_FIELDDESCRIPTIONTABLE_OPTIONVALUES = "OPTIONVALUES";
	private DataTable table;

	private DataColumn col;

	private ArrayList list;
	#endregion
	#region 反序列化构造函数
	/// <summary>
	/// Deserialization path: base DataSet restores the tables from info and BuildDataTables is
	/// skipped, leaving the private fields null.
	/// </summary>
	private FieldDescriptionTableData (SerializationInfo info, StreamingContext context) : base (info, context) {
	}
	#endregion
	#region 构造函数
	public FieldDescriptionTableData () {
		BuildDataTables ();
	}
	#endregion
	#region 构建表结构
	private void BuildDataTables () {
		table = new DataTable ("R_FIELDDESCRIPTIONTABLE");

		// Columns are added in the order the constants are declared, so ordinals match that order,
		// starting with ISTWODIMENSIONAL at 0.
		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_ISTWODIMENSIONAL, typeof (System.Int32));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_DEFAULTVALUE, typeof (System.String));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_ISSELECTED, typeof (System.Int32));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_REPORTID, typeof (System.String));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_FIELDID, typeof (System.String));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_FIELDNAME, typeof (System.String));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_FIELDCHINESENAME, typeof (System.String));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_DATATYPE, typeof (System.Int32));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_LENGTH, typeof (System.Int32));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_PRECISION, typeof (System.Int32));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_DATASOURCEREFERENCE, typeof (System.Int32));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_FIELDNAMEDISPLAYINDEX, typeof (System.Int32));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_FORMULA, typeof (System.String));

		table.Columns.Add (R_FIELDDESCRIPTIONTABLE_OPTIONVALUES, typeof (System.String));

		// The key pairs REPORTID with FIELDID, so the same FIELDID may appear under different
		// reports: (R1, F1) and (R2, F1) coexist, but a second (R1, F1) throws a
		// ConstraintException, and Rows.Find takes the REPORTID value first.
		list = new ArrayList ();

		col = table.Columns[R_FIELDDESCRIPTIONTABLE_REPORTID];
		list.Add (col);

		col = table.Columns[R_FIELDDESCRIPTIONTABLE_FIELDID];
		list.Add (col);

		table.PrimaryKey = (DataColumn[])list.ToArray (typeof (DataColumn));

		Tables.Add (table);

	}
	#endregion
}
}
