/*
 * Builds an in-memory schema for charge register rows: the constructor creates one DataTable named
 * O_CHARGRREGISTER, adds typed columns named by the string constants, sets a three-column primary
 * key and adds the table to the DataSet's Tables collection. Amounts and order fields are Int32,
 * money, discount and price fields Decimal, OPERATEDTIME DateTime, and the rest strings. The
 * table, col and list fields are private working state for that build, so outside code reaches the
 * table through the DataSet's own members such as Tables.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Operation {

/// <summary>
/// Serializable lets the DataSet pass through runtime serialization using the constructor that
/// takes SerializationInfo, and the DesignerCategory value makes Visual Studio open the file as
/// code rather than in the component designer.
/// </summary>
[Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("Code")]
public class ChargeRegisterData : DataSet {

	#region 从表结构

	public const string O_CHARGRREGISTER_OPERATIONNO = "OPERATIONNO";

	public const string O_CHARGRREGISTER_INHOSID = "INHOSID";

	public const string O_CHARGRREGISTER_TYPEORDER = "TYPEORDER";

	public const string O_CHARGRREGISTER_CURRENTINHOSMARK = "CURRENTINHOSMARK";

	public const string O_CHARGRREGISTER_CHARGEORDER = "CHARGEORDER";

	public const string O_CHARGRREGISTER_ITEMID = "ITEMID";

	public const string O_CHARGRREGISTER_AMOUNT = "AMOUNT";

	public const string O_CHARGRREGISTER_MONEY = "MONEY";

	public const string O_CHARGRREGISTER_OPERATORID = "OPERATORID";

	public const string O_CHARGRREGISTER_OPERATEDTIME = "OPERATEDTIME";

	public const string O_CHARGRREGISTER_TYPE = "TYPE";

	public const string O_CHARGRREGISTER_CHECK = "CHECK";

	public const string O_CHARGRREGISTER_DISCOUNT = "DISCOUNT";

	public const string O_CHARGRREGISTER_PRICE = "PRICE";

	public const string O_CHARGRREGISTER_EXECOFFICEID = "EXECOFFICEID";

	public const string O_CHARGRREGISTER_MEDICARETYPE = "MEDICARETYPE";

	public const string O_CHARGRREGISTER_CHARGEITEM = "CHARGEITEM";

	public const string O_CHARGRREGISTER_UNIT = "UNIT";

	public const string O_CHARGRREGISTER_SUMMARY = "SUMMARY";

	public const string O_CHARGRREGISTER_DIAGNOSEID = "DIAGNOSEID";

	public const string O_CHARGRREGISTER_UNITPRICE = "UNITPRICE";

	public const string O_CHARGRREGISTER_BILLOFOFFICEID = "BILLOFOFFICEID";

	public const string O_CHARGRREGISTER_BILLOFDOCTORID = "BILLOFDOCTORID";
	public const string O_CHARGRREGISTER_EXECOFFICE = "EXECOFFICE";
	public const string O_CHARGRREGISTER_SPACE = "SPACE";
	public const string O_CHARGRREGISTER_OPENDOCTOR = "OPENDOCTOR";
	public const string O_CHARGRREGISTER_RUNIT = "RUNIT";
	/// <summary>
	/// DIGANOSEID is spelled differently from DIAGNOSEID, so the two become separate columns and a
	/// value written to one is not seen in the other.
	/// </summary>
	public const string O_CHARGRREGISTER_DIGANOSEID = "DIGANOSEID";
	private DataTable table;

	private DataColumn col;

	private ArrayList list;
	#endregion
	#region 反序列化构造函数
	/// <summary>
	/// Runtime serialization calls this; base DataSet restores tables and rows from info, and
	/// BuildDataTables is not called, so table, col and list stay null on such an instance.
	/// </summary>
	private ChargeRegisterData (SerializationInfo info, StreamingContext context) : base (info, context) {
	}
	#endregion
	#region 构造函数
	public ChargeRegisterData () {
		BuildDataTables ();
	}
	#endregion
	#region 构建表结构
	/// <summary>
	/// Add order sets each column's ordinal and does not follow the constant order: UNITPRICE comes
	/// right after PRICE and EXECOFFICE right after MEDICARETYPE, so code reading columns by index
	/// must follow this sequence.
	/// </summary>
	private void BuildDataTables () {
		table = new DataTable ("O_CHARGRREGISTER");

		table.Columns.Add (O_CHARGRREGISTER_OPERATIONNO, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_INHOSID, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_TYPEORDER, typeof (System.Int32));

		table.Columns.Add (O_CHARGRREGISTER_CURRENTINHOSMARK, typeof (System.Int32));

		table.Columns.Add (O_CHARGRREGISTER_CHARGEORDER, typeof (System.Int32));

		table.Columns.Add (O_CHARGRREGISTER_ITEMID, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_AMOUNT, typeof (System.Int32));

		table.Columns.Add (O_CHARGRREGISTER_MONEY, typeof (System.Decimal));

		table.Columns.Add (O_CHARGRREGISTER_OPERATORID, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_OPERATEDTIME, typeof (System.DateTime));

		table.Columns.Add (O_CHARGRREGISTER_TYPE, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_CHECK, typeof (System.Int32));

		table.Columns.Add (O_CHARGRREGISTER_DISCOUNT, typeof (System.Decimal));

		table.Columns.Add (O_CHARGRREGISTER_PRICE, typeof (System.Decimal));

		table.Columns.Add (O_CHARGRREGISTER_UNITPRICE, typeof (System.Decimal));

		table.Columns.Add (O_CHARGRREGISTER_EXECOFFICEID, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_MEDICARETYPE, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_EXECOFFICE, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_CHARGEITEM, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_UNIT, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_SUMMARY, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_DIAGNOSEID, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_BILLOFOFFICEID, typeof (System.String));

		table.Columns.Add (O_CHARGRREGISTER_BILLOFDOCTORID, typeof (System.String));
		table.Columns.Add (O_CHARGRREGISTER_SPACE, typeof (System.String));
		table.Columns.Add (O_CHARGRREGISTER_OPENDOCTOR, typeof (System.String));
		table.Columns.Add (O_CHARGRREGISTER_RUNIT, typeof (System.String));
		table.Columns.Add (O_CHARGRREGISTER_DIGANOSEID, typeof (System.String));
		// The key columns are collected as OPERATIONNO, TYPE, CHARGEORDER, and Rows.Find expects
		// its key values in that same order.
		list = new ArrayList ();

		col = table.Columns[O_CHARGRREGISTER_OPERATIONNO];
		list.Add (col);

		col = table.Columns[O_CHARGRREGISTER_TYPE];
		list.Add (col);

		col = table.Columns[O_CHARGRREGISTER_CHARGEORDER];
		list.Add (col);

		// Setting PrimaryKey makes the three columns non-null and unique as a combination: rows
		// (A, B, 1) and (A, B, 2) can coexist, but adding a second (A, B, 1) throws a
		// ConstraintException.
		table.PrimaryKey = (DataColumn[])list.ToArray (typeof (DataColumn));

		Tables.Add (table);

	}
	#endregion
}
}
