/*
 * Builds a DataSet holding one table, O_DISINFECTTYPE, with six string columns named by the
 * constants and keyed on DISINFECTTYPENO; the constructor does all the building and adds the table
 * to Tables.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Operation {

[Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("Code")]
public class DisinfectTypeData : DataSet {

	#region 从表结构

	public const string O_DISINFECTTYPE_STROKENO = "STROKENO";

	public const string O_DISINFECTTYPE_CUSTOMNO = "CUSTOMNO";

	public const string O_DISINFECTTYPE_DISINFECTTYPE = "DISINFECTTYPE";

	public const string O_DISINFECTTYPE_CODENO = "CODENO";

	public const string O_DISINFECTTYPE_SPELLNO = "SPELLNO";

	public const string O_DISINFECTTYPE_DISINFECTTYPENO = "DISINFECTTYPENO";
	private DataTable table;

	private DataColumn col;

	private ArrayList list;
	#endregion
	#region 反序列化构造函数
	/// <summary>
	/// Deserialization restores the tables through base DataSet and skips BuildDataTables, so the
	/// private fields remain null.
	/// </summary>
	private DisinfectTypeData (SerializationInfo info, StreamingContext context) : base (info, context) {
	}
	#endregion
	#region 构造函数
	public DisinfectTypeData () {
		BuildDataTables ();
	}
	#endregion
	#region 构建表结构
	private void BuildDataTables () {
		table = new DataTable ("O_DISINFECTTYPE");

		table.Columns.Add (O_DISINFECTTYPE_STROKENO, typeof (System.String));

		table.Columns.Add (O_DISINFECTTYPE_CUSTOMNO, typeof (System.String));

		table.Columns.Add (O_DISINFECTTYPE_DISINFECTTYPE, typeof (System.String));

		table.Columns.Add (O_DISINFECTTYPE_CODENO, typeof (System.String));

		table.Columns.Add (O_DISINFECTTYPE_SPELLNO, typeof (System.String));

		table.Columns.Add (O_DISINFECTTYPE_DISINFECTTYPENO, typeof (System.String));

		list = new ArrayList ();

		// DISINFECTTYPENO is the only key column, so each row needs a distinct non-null value
		// there, while STROKENO, CODENO and the other columns may repeat.
		col = table.Columns[O_DISINFECTTYPE_DISINFECTTYPENO];
		list.Add (col);

		table.PrimaryKey = (DataColumn[])list.ToArray (typeof (DataColumn));

		Tables.Add (table);

	}
	#endregion
}
}
