/*
 * Builds a DataSet with one table, R_MEDTECHNIQUEMAINTENANCE, of seven string columns named by the
 * constants and keyed on ITEMNO alone; the constructor does the building and adds the table to
 * Tables.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.Report_BaseData {

[Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("Code")]
public class MedTechniqueMaintenanceData : DataSet {

	#region 从表结构

	public const string R_MEDTECHNIQUEMAINTENANCE_ITEMNO = "ITEMNO";

	public const string R_MEDTECHNIQUEMAINTENANCE_COMPUTETYPE = "COMPUTETYPE";

	public const string R_MEDTECHNIQUEMAINTENANCE_ITEMNAME = "ITEMNAME";

	public const string R_MEDTECHNIQUEMAINTENANCE_COMPUTEFORMULA = "COMPUTEFORMULA";

	public const string R_MEDTECHNIQUEMAINTENANCE_ITEMNAMEALIAS = "ITEMNAMEALIAS";

	public const string R_MEDTECHNIQUEMAINTENANCE_OFFICEID = "OFFICEID";

	public const string R_MEDTECHNIQUEMAINTENANCE_ITEMID = "ITEMID";
	private DataTable table;

	private DataColumn col;

	private ArrayList list;
	#endregion
	#region 反序列化构造函数
	/// <summary>
	/// Deserialization path: base DataSet restores the tables from info and BuildDataTables is
	/// skipped.
	/// </summary>
	private MedTechniqueMaintenanceData (SerializationInfo info, StreamingContext context) : base (info, context) {
	}
	#endregion
	#region 构造函数
	public MedTechniqueMaintenanceData () {
		BuildDataTables ();
	}
	#endregion
	#region 构建表结构
	private void BuildDataTables () {
		table = new DataTable ("R_MEDTECHNIQUEMAINTENANCE");

		table.Columns.Add (R_MEDTECHNIQUEMAINTENANCE_ITEMNO, typeof (System.String));

		table.Columns.Add (R_MEDTECHNIQUEMAINTENANCE_COMPUTETYPE, typeof (System.String));

		table.Columns.Add (R_MEDTECHNIQUEMAINTENANCE_ITEMNAME, typeof (System.String));

		table.Columns.Add (R_MEDTECHNIQUEMAINTENANCE_COMPUTEFORMULA, typeof (System.String));

		table.Columns.Add (R_MEDTECHNIQUEMAINTENANCE_ITEMNAMEALIAS, typeof (System.String));

		table.Columns.Add (R_MEDTECHNIQUEMAINTENANCE_OFFICEID, typeof (System.String));

		// ITEMID is an ordinary column rather than part of the key, so several rows may share an
		// ITEMID as long as their ITEMNO values differ.
		table.Columns.Add (R_MEDTECHNIQUEMAINTENANCE_ITEMID, typeof (System.String));

		list = new ArrayList ();

		// Once PrimaryKey is set, ITEMNO must be non-null and unique, and Rows.Find takes a single
		// ITEMNO string.
		col = table.Columns[R_MEDTECHNIQUEMAINTENANCE_ITEMNO];
		list.Add (col);

		table.PrimaryKey = (DataColumn[])list.ToArray (typeof (DataColumn));

		Tables.Add (table);

	}
	#endregion
}
}
