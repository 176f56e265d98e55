/*
 * Builds an empty DataSet with one wide table, H_INHOS_RECORD_FROZENCAPITAL, keyed on INHOSID and
 * CURRENTINHOSMARK. It first adds the thirty-nine columns named by the first constant group, then
 * fourteen further columns: thirteen named by the second group plus OFFICEID, which has no
 * constant. The public constructor runs BuildDataTables, which adds all fifty-three columns, then
 * sets the key from two of them and finally adds the table to Tables. The serialization
 * constructor lets the DataSet base restore the table and leaves the private fields unset. Two
 * constants share the value AGE, and both resolve to the single AGE column.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// 冻结费用
	/// </summary>
	[Serializable()]
	[DesignerCategory("Code")]
	public class InHosRecordFrozenCapitalData : DataSet
	{
		#region <表数据库字段>
		public const string H_INHOS_RECORD_FROZENCAPITAL_INHOSID = "INHOSID";		// 住院流水号
		public const string H_INHOS_RECORD_FROZENCAPITAL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_INHOS_RECORD_FROZENCAPITAL_DIAGNOSEID = "DIAGNOSEID";
		public const string H_INHOS_RECORD_FROZENCAPITAL_CASEID = "CASEID";		// 病案号
		public const string H_INHOS_RECORD_FROZENCAPITAL_FEETYPEID = "FEETYPEID";		// 费别
		public const string H_INHOS_RECORD_FROZENCAPITAL_SICKTYPEID = "SICKTYPEID";		// 病种
		public const string H_INHOS_RECORD_FROZENCAPITAL_ENTERHOSOFFICEID = "ENTERHOSOFFICEID";		// 入院科室
		public const string H_INHOS_RECORD_FROZENCAPITAL_LINKMAN = "LINKMAN";		// 联系人
		public const string H_INHOS_RECORD_FROZENCAPITAL_RELATION = "RELATION";		// 联系人关系
		public const string H_INHOS_RECORD_FROZENCAPITAL_INHOSOFFICEID = "INHOSOFFICEID";		// 当前科室
		public const string H_INHOS_RECORD_FROZENCAPITAL_ADDRESS = "ADDRESS";		// 家庭住址
		public const string H_INHOS_RECORD_FROZENCAPITAL_ENTERHOSDATE = "ENTERHOSDATE";		// 入院时间
		public const string H_INHOS_RECORD_FROZENCAPITAL_LINKMODE = "LINKMODE";		// 联系人地址
		public const string H_INHOS_RECORD_FROZENCAPITAL_ENTERMODE = "ENTERMODE";		// 入院方式
		public const string H_INHOS_RECORD_FROZENCAPITAL_ENTERHOSDIAGNOSEID = "ENTERHOSDIAGNOSEID";		// 入院诊断
		public const string H_INHOS_RECORD_FROZENCAPITAL_ENTEROFFICEDATE = "ENTEROFFICEDATE";
		public const string H_INHOS_RECORD_FROZENCAPITAL_OFFICEBEDID = "OFFICEBEDID";		// 病床号
		public const string H_INHOS_RECORD_FROZENCAPITAL_ADVANCEMONEY = "ADVANCEMONEY";		// 预交金总额
		public const string H_INHOS_RECORD_FROZENCAPITAL_TOTALCONSUMEMONEY = "TOTALCONSUMEMONEY";		// 费用总额
		public const string H_INHOS_RECORD_FROZENCAPITAL_INHOSTRACK = "INHOSTRACK";		// 住院履历
		public const string H_INHOS_RECORD_FROZENCAPITAL_BALANCEMONEY = "BALANCEMONEY";		// 结余金额
		public const string H_INHOS_RECORD_FROZENCAPITAL_CLINICDOCTORID = "CLINICDOCTORID";		// 门诊医师
		public const string H_INHOS_RECORD_FROZENCAPITAL_INTRODUCER = "INTRODUCER";		// 介绍人
		public const string H_INHOS_RECORD_FROZENCAPITAL_CAUTIONERID = "CAUTIONERID";		// 担保人
		public const string H_INHOS_RECORD_FROZENCAPITAL_INHOSPURPOSEID = "INHOSPURPOSEID";		// 入院目的
		public const string H_INHOS_RECORD_FROZENCAPITAL_INHOSTIMES = "INHOSTIMES";		// 住院次数
		public const string H_INHOS_RECORD_FROZENCAPITAL_INHOSSTATE = "INHOSSTATE";		// 住院状态
		public const string H_INHOS_RECORD_FROZENCAPITAL_MOTHERID = "MOTHERID";
		public const string H_INHOS_RECORD_FROZENCAPITAL_OPERATORID = "OPERATORID";		// 操作人
		public const string H_INHOS_RECORD_FROZENCAPITAL_BESPEAKID = "BESPEAKID";		// 预约号
		public const string H_INHOS_RECORD_FROZENCAPITAL_AGE = "AGE";		// 年龄
		public const string H_INHOS_RECORD_FROZENCAPITAL_AGEUNIT = "AGEUNIT";		// 年龄单位
		public const string H_INHOS_RECORD_FROZENCAPITAL_BEDDATE = "BEDDATE";		// 卧床日期
		public const string H_INHOS_RECORD_FROZENCAPITAL_TRANSACTDATE = "TRANSACTDATE";		// 交易时间
		public const string H_INHOS_RECORD_FROZENCAPITAL_MARK = "MARK";		// 备注
		public const string H_INHOS_RECORD_FROZENCAPITAL_CHARGEDOCTORID = "CHARGEDOCTORID";		// 主治医师
		public const string H_INHOS_RECORD_FROZENCAPITAL_RELATIONTELEPHONE = "RELATIONTELEPHONE";		// 联系人电话
		public const string H_INHOS_RECORD_FROZENCAPITAL_RELATIONPOSTCODE = "RELATIONPOSTCODE";		// 联系人邮编
		public const string H_INHOS_RECORD_FROZENCAPITAL_FROZENCAPITALTYPE = "FROZENCAPITALTYPE";
		#endregion
		#region <表虚拟字段>
		public const string T_PATIENT_INFO_PATIENTNAME = "PATIENTNAME";		// 患者姓名
		public const string T_PATIENT_INFO_SEX = "SEX";		// 性别
		/// <summary>
		/// This constant is never passed to Columns.Add. It works only because its value equals the
		/// AGE column's name.
		/// </summary>
		public const string T_PATIENT_INFO_AGE = "AGE";		// 年龄
		public const string H_INHOS_RECORD_CHARGEFEE = "CHARGEFEE";
		public const string H_INHOS_RECORD_CHEQUEFEE = "CHEQUEFEE";
		public const string H_INHOS_RECORD_LIMITFUND = "LIMITFUND";
		public const string H_INHOS_RECORD_FEETYPE = "FEETYPE";
		public const string H_INHOS_RECORD_CAUTIONER = "CAUTIONER";
		public const string H_INHOS_RECORD_CLINICDOCTOR = "CLINICDOCTOR";
		public const string H_INHOS_RECORD_ENTERHOSDIAGNOSE = "ENTERHOSDIAGNOSE";
		public const string H_INHOS_RECORD_ENTERHOSOFFICE = "ENTERHOSOFFICE";
		public const string H_INHOS_RECORD_PAYMODE = "PAYMODE";
		public const string H_INHOS_RECORD_CHARGEDOCTOR = "CHARGEDOCTOR";
		public const string H_INHOS_RECORD_INHOSOFFICE = "INHOSOFFICE";
		#endregion
		private DataTable table;	// 本Dataset对应数据库表
		private DataColumn col;		// 列对象
		private ArrayList list;		// 主键ArrayList对象

		#region <构造DataSet函数>

		// 构造函数
		private InHosRecordFrozenCapitalData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		// 主构造函数,同时构造了Dataset和DataTable,可被子类调用
		public InHosRecordFrozenCapitalData()
		{
			BuildDataTables();
		}

		// 构造表结构
		private void BuildDataTables()
		{
			#region <构造表Table>
			// The table name is a literal here, and no constant in this class carries it.
			table = new System.Data.DataTable("H_INHOS_RECORD_FROZENCAPITAL");
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_INHOSID, typeof(string));
			// CURRENTINHOSMARK is int here and forms part of the key, so a row needs a non-null
			// integer value in it.
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_DIAGNOSEID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_CASEID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_FEETYPEID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_SICKTYPEID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_ENTERHOSOFFICEID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_LINKMAN, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_RELATION, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_INHOSOFFICEID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_ADDRESS, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_ENTERHOSDATE, typeof(DateTime));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_LINKMODE, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_ENTERMODE, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_ENTERHOSDIAGNOSEID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_ENTEROFFICEDATE, typeof(DateTime));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_OFFICEBEDID, typeof(string));
			// ADVANCEMONEY, TOTALCONSUMEMONEY and BALANCEMONEY are separate decimal columns with
			// no Expression, so BALANCEMONEY is stored as given rather than computed from the
			// other two.
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_ADVANCEMONEY, typeof(decimal));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_TOTALCONSUMEMONEY, typeof(decimal));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_INHOSTRACK, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_BALANCEMONEY, typeof(decimal));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_CLINICDOCTORID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_INTRODUCER, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_CAUTIONERID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_INHOSPURPOSEID, typeof(string));
			// INHOSTIMES and INHOSSTATE are int columns, so non-integer values cannot be stored in
			// them.
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_INHOSTIMES, typeof(int));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_INHOSSTATE, typeof(int));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_MOTHERID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_OPERATORID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_BESPEAKID, typeof(string));
			// This literal stands for both AGE constants. Adding either constant as a further
			// column would throw DuplicateNameException because a DataTable cannot hold two
			// columns with the same name.
			table.Columns.Add("AGE", typeof(int));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_AGEUNIT, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_BEDDATE, typeof(DateTime));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_TRANSACTDATE, typeof(DateTime));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_MARK, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_CHARGEDOCTORID, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_RELATIONTELEPHONE, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_RELATIONPOSTCODE, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_FROZENCAPITAL_FROZENCAPITALTYPE, typeof(string));
			table.Columns.Add(T_PATIENT_INFO_PATIENTNAME, typeof(string));
			table.Columns.Add(T_PATIENT_INFO_SEX, typeof(string));
			// OFFICEID is added by literal and has no constant, so callers must use the string
			// OFFICEID to reach it.
			table.Columns.Add("OFFICEID", typeof(string));
			// CHARGEFEE, CHEQUEFEE and LIMITFUND are the only decimal columns in the second group;
			// the other extra columns are strings.
			table.Columns.Add(H_INHOS_RECORD_CHARGEFEE, typeof(decimal));
			table.Columns.Add(H_INHOS_RECORD_CHEQUEFEE, typeof(decimal));
			table.Columns.Add(H_INHOS_RECORD_LIMITFUND, typeof(decimal));
			table.Columns.Add(H_INHOS_RECORD_FEETYPE, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_CAUTIONER, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_CLINICDOCTOR, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_ENTERHOSDIAGNOSE, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_ENTERHOSOFFICE, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_PAYMODE, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_CHARGEDOCTOR, typeof(string));
			table.Columns.Add(H_INHOS_RECORD_INHOSOFFICE, typeof(string));

			#endregion

			#region <设置主键表与唯一约束表>
			list = new ArrayList();
			// The key is INHOSID then CURRENTINHOSMARK. For example, rows ("A", 1) and ("A", 0)
			// can coexist, while a second ("A", 1) throws ConstraintException. Rows.Find expects
			// the two values in that order, and neither column may be DBNull.
			col = table.Columns[H_INHOS_RECORD_FROZENCAPITAL_INHOSID];
			list.Add(col);
			col = table.Columns[H_INHOS_RECORD_FROZENCAPITAL_CURRENTINHOSMARK];
			list.Add(col);
			// The list holds exactly the two key columns, and ToArray(typeof(DataColumn)) yields a
			// DataColumn[], so the cast holds. The table is added to Tables only after the key is
			// in place.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			#endregion

			// 把表加入到此Dataset
			Tables.Add(table);
		}
		#endregion
	}
}
