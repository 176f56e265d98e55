/*
 * Builds a DataSet with one four-column table keyed on OFFICEID and ROLE, with GETMONEY as a
 * Decimal and the other columns as strings. The table is named R_DOCTORGETMONEYBASE rather than
 * with the constants' R_DOCTORGETMONEY prefix, so lookups in Tables must use that name.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.Report_BaseData.DorreNo {

[Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("Code")]
public class DoctorGetMoneyData : DataSet {

	#region 从表结构

	public const string R_DOCTORGETMONEY_OFFICEID = "OFFICEID";

	public const string R_DOCTORGETMONEY_GETMONEY = "GETMONEY";
	public const string R_DOCTORGETMONEY_ROLE = "ROLE";
	public const string R_DOCTORGETMONEY_OFFICE = "OFFICE";
	private DataTable table;

	private DataColumn col;

	private ArrayList list;
	#endregion
	#region 构造函数
	public DoctorGetMoneyData () {
		BuildDataTables ();
	}
	#endregion
	#region 反序列化构造函数
	/// <summary>
	/// Deserialization path: base DataSet restores the tables and BuildDataTables is not run.
	/// </summary>
	public DoctorGetMoneyData (SerializationInfo info, StreamingContext context) : base (info, context) {
	}
	#endregion
	#region 构建表结构
	private void BuildDataTables () {
		table = new DataTable ("R_DOCTORGETMONEYBASE");

		table.Columns.Add (R_DOCTORGETMONEY_OFFICEID, typeof (System.String));

		table.Columns.Add (R_DOCTORGETMONEY_ROLE, typeof (System.String));

		// GETMONEY is declared before ROLE but added after it, so its ordinal is 2.
		table.Columns.Add (R_DOCTORGETMONEY_GETMONEY, typeof (System.Decimal));
		table.Columns.Add (R_DOCTORGETMONEY_OFFICE, typeof (System.String));

		list = new ArrayList ();

		// Each OFFICEID can hold one row per ROLE; repeating the same pair throws a
		// ConstraintException.
		col = table.Columns[R_DOCTORGETMONEY_OFFICEID];
		list.Add (col);

		col = table.Columns[R_DOCTORGETMONEY_ROLE];
		list.Add (col);

		table.PrimaryKey = (DataColumn[])list.ToArray (typeof (DataColumn));

		Tables.Add (table);

	}
	#endregion
}
}
