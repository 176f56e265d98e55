/*
 * Defines the C_TEMPMEDORDEXEC table as a DataSet with one table of twenty-nine typed columns.
 * Each row records one execution entry, holding order numbers, inpatient identity, quantities and
 * money, the billing and executing departments, flags, and the pickup and true-execution times. A
 * six-column composite primary key ties each row to its order numbers, execution count, inpatient
 * stay and detail account. The public constructor builds the whole schema. The serialization
 * constructor leaves schema and data to the DataSet base.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;
namespace EntityData.His.Doctor
{
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class TempMedOrdExecData : DataSet
	{
		/// <summary>
		/// 医嘱主序号
		/// </summary>
		public const string C_TEMPMEDORDEXEC_PARENTNO = "PARENTNO";

		/// <summary>
		/// 医嘱子序号
		/// </summary>
		public const string C_TEMPMEDORDEXEC_CHILDNO = "CHILDNO";

		/// <summary>
		/// 明细账序号
		/// </summary>
		public const string C_TEMPMEDORDEXEC_DETAILACCOUNTID = "DETAILACCOUNTID";

		/// <summary>
		/// 执行单类型
		/// </summary>
		public const string C_TEMPMEDORDEXEC_EXECTYPE = "EXECTYPE";

		/// <summary>
		/// 执行日期
		/// </summary>
		public const string C_TEMPMEDORDEXEC_EXECDATE = "EXECDATE";

		/// <summary>
		/// 执行次数
		/// </summary>
		public const string C_TEMPMEDORDEXEC_EXECTIMES = "EXECTIMES";

		/// <summary>
		/// 住院ID
		/// </summary>
		public const string C_TEMPMEDORDEXEC_INHOSID = "INHOSID";

		/// <summary>
		/// 当前住院标志
		/// </summary>
		public const string C_TEMPMEDORDEXEC_CURRENTINHOSMARK = "CURRENTINHOSMARK";

		/// <summary>
		/// 操作员
		/// </summary>
		public const string C_TEMPMEDORDEXEC_OPERATORID = "OPERATORID";

		/// <summary>
		/// 诊断序号
		/// </summary>
		public const string C_TEMPMEDORDEXEC_DIAGNOSEID = "DIAGNOSEID";

		/// <summary>
		/// 医嘱序号
		/// </summary>
		public const string C_TEMPMEDORDEXEC_MEDORDID = "MEDORDID";

		/// <summary>
		/// 项目ID
		/// </summary>
		public const string C_TEMPMEDORDEXEC_ITEMID = "ITEMID";

		/// <summary>
		/// 医嘱数量
		/// </summary>
		public const string C_TEMPMEDORDEXEC_MEDORDAMOUNT = "MEDORDAMOUNT";

		/// <summary>
		/// 数量
		/// </summary>
		public const string C_TEMPMEDORDEXEC_AMOUNT = "AMOUNT";

		/// <summary>
		/// 单价
		/// </summary>
		public const string C_TEMPMEDORDEXEC_UNITPRICE = "UNITPRICE";

		/// <summary>
		/// 金额
		/// </summary>
		public const string C_TEMPMEDORDEXEC_MONEY = "MONEY";

		/// <summary>
		/// 开单部门
		/// </summary>
		public const string C_TEMPMEDORDEXEC_BILLOFOFFICEID = "BILLOFOFFICEID";

		/// <summary>
		/// 开单医生
		/// </summary>
		public const string C_TEMPMEDORDEXEC_BILLOFDOCTORID = "BILLOFDOCTORID";

		/// <summary>
		/// 执行部门
		/// </summary>
		public const string C_TEMPMEDORDEXEC_EXECOFFICEID = "EXECOFFICEID";

		/// <summary>
		/// 是否收费项目标志
		/// </summary>
		public const string C_TEMPMEDORDEXEC_ISCHARGE = "ISCHARGE";

		/// <summary>
		/// 收费类型
		/// </summary>
		public const string C_TEMPMEDORDEXEC_CHARGEITEM = "CHARGEITEM";

		/// <summary>
		/// 特别检查
		/// </summary>
		public const string C_TEMPMEDORDEXEC_ESPECIALCHECK = "ESPECIALCHECK";

		/// <summary>
		/// 作废标志
		/// </summary>
		public const string C_TEMPMEDORDEXEC_INVALIDMARK = "INVALIDMARK";

		/// <summary>
		///  取药完成时间
		/// </summary>
		public const string C_LTMEDORDEXEC_TAKEOPERATIME = "TAKEOPERATTIME";

		/// <summary>
		/// 取药操作员
		/// </summary>
		public const string C_LTMEDORDEXEC_TAKEOPERATORID = "TAKEOPERATORID";

		/// <summary>
		/// 取药计划时间
		/// </summary>
		public const string C_LTMEDORDEXEC_TAKEPLANTIME = "TAKEPLANTIME";

		/// <summary>
		/// 操作时间
		/// </summary>
		public const string C_LTMEDORDEXEC_OPERATETIME = "OPERATETIME";

		/// <summary>
		/// 真正执行日期
		/// </summary>
		public const string C_TEMPMEDORDEXEC_TRUEEXECDATE = "TRUEEXECDATE";

		/// <summary>
		/// 真正执行操作员
		/// </summary>
		public const string C_TEMPMEDORDEXEC_TRUEEXECOPERATORID = "TRUEEXECOPERATORID";

		/// <summary>
		/// Working fields used only while BuildDataTables runs. A deserialized instance never
		/// assigns them.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		/// <summary>
		/// Deserialization does not call BuildDataTables. The columns and primary key come back
		/// from the serialized schema, so they stay in step with this class only if it was
		/// serialized from an instance built by the public constructor.
		/// </summary>
		private TempMedOrdExecData(SerializationInfo info,StreamingContext context):base(info,context)
		{

		}

		/// <summary>
		/// Every new instance starts with an empty C_TEMPMEDORDEXEC table whose schema and key are
		/// already in place.
		/// </summary>
		public TempMedOrdExecData()
		{
			BuildDataTables();
		}
		private void BuildDataTables()
		{
			table = new DataTable("C_TEMPMEDORDEXEC");
			table.Columns.Add(C_TEMPMEDORDEXEC_PARENTNO,typeof(int));
			table.Columns.Add(C_TEMPMEDORDEXEC_CHILDNO,typeof(int));
			table.Columns.Add(C_TEMPMEDORDEXEC_DETAILACCOUNTID,typeof(string));
			table.Columns.Add(C_TEMPMEDORDEXEC_EXECTYPE,typeof(string));
			// Non-key columns such as EXECDATE and TRUEEXECDATE allow DBNull by default, so a row
			// can be added before it has a true execution date.
			table.Columns.Add(C_TEMPMEDORDEXEC_EXECDATE,typeof(DateTime));
			table.Columns.Add(C_TEMPMEDORDEXEC_EXECTIMES,typeof(int));
			table.Columns.Add(C_TEMPMEDORDEXEC_INHOSID,typeof(string));
			table.Columns.Add(C_TEMPMEDORDEXEC_CURRENTINHOSMARK,typeof(int));
			table.Columns.Add(C_TEMPMEDORDEXEC_OPERATORID,typeof(string));
			table.Columns.Add(C_TEMPMEDORDEXEC_DIAGNOSEID,typeof(string));
			table.Columns.Add(C_TEMPMEDORDEXEC_MEDORDID,typeof(string));
			table.Columns.Add(C_TEMPMEDORDEXEC_ITEMID,typeof(string));
			// Quantities, unit price and money use decimal, so sums of these amounts keep exact
			// decimal fractions.
			table.Columns.Add(C_TEMPMEDORDEXEC_MEDORDAMOUNT,typeof(decimal));
			table.Columns.Add(C_TEMPMEDORDEXEC_AMOUNT,typeof(decimal));
			table.Columns.Add(C_TEMPMEDORDEXEC_UNITPRICE,typeof(decimal));
			table.Columns.Add(C_TEMPMEDORDEXEC_MONEY,typeof(decimal));
			table.Columns.Add(C_TEMPMEDORDEXEC_BILLOFOFFICEID,typeof(string));
			table.Columns.Add(C_TEMPMEDORDEXEC_BILLOFDOCTORID,typeof(string));
			table.Columns.Add(C_TEMPMEDORDEXEC_EXECOFFICEID,typeof(string));
			// ISCHARGE, CURRENTINHOSMARK and INVALIDMARK are plain int columns, with no constraint
			// on their range.
			table.Columns.Add(C_TEMPMEDORDEXEC_ISCHARGE,typeof(int));
			table.Columns.Add(C_TEMPMEDORDEXEC_CHARGEITEM,typeof(string));
			table.Columns.Add(C_TEMPMEDORDEXEC_ESPECIALCHECK,typeof(string));
			table.Columns.Add(C_TEMPMEDORDEXEC_INVALIDMARK,typeof(int));
			// These four pickup and operation-time columns use the C_LTMEDORDEXEC_ constants, but
			// they are added to this same C_TEMPMEDORDEXEC table.
			table.Columns.Add(C_LTMEDORDEXEC_TAKEOPERATIME,typeof(DateTime));
			table.Columns.Add(C_LTMEDORDEXEC_TAKEOPERATORID,typeof(string));
			table.Columns.Add(C_LTMEDORDEXEC_TAKEPLANTIME,typeof(DateTime));
			table.Columns.Add(C_LTMEDORDEXEC_OPERATETIME,typeof(DateTime));
			table.Columns.Add(C_TEMPMEDORDEXEC_TRUEEXECDATE,typeof(DateTime));
			table.Columns.Add(C_TEMPMEDORDEXEC_TRUEEXECOPERATORID,typeof(string));

			list = new ArrayList();
			col = table.Columns[C_TEMPMEDORDEXEC_PARENTNO];
			// Each of these lines first adds the column fetched on the line before, then fetches
			// the next key column. The resulting key order is PARENTNO, CHILDNO, EXECTIMES,
			// INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID.
			list.Add(col);col = table.Columns[C_TEMPMEDORDEXEC_CHILDNO];
			list.Add(col);col = table.Columns[C_TEMPMEDORDEXEC_EXECTIMES];
			list.Add(col);col = table.Columns[C_TEMPMEDORDEXEC_INHOSID];
			list.Add(col);col = table.Columns[C_TEMPMEDORDEXEC_CURRENTINHOSMARK];
			list.Add(col);col = table.Columns[C_TEMPMEDORDEXEC_DETAILACCOUNTID];
			list.Add(col);
			// All six key columns become non-null, and the six values together must be unique. Two
			// rows that differ only by EXECTIMES 1 and 2 are both accepted, but a second row with
			// EXECTIMES 1 throws a ConstraintException.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);
		}
	}
}
