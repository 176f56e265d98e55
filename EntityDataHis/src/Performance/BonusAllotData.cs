/*
 * Builds a DataSet with two bonus-allotment tables: PER_BONUSALLOT_RECORD, with one row per
 * BONUSID, and PER_BONUSALLOT_DETAIL, keyed on BONUSID plus HEADID. BuildDataTables creates the
 * record table, keys it and adds it, then does the same for the detail table, so the record table
 * is Tables[0] and the detail table is Tables[1]. The tables share the BONUSID column name, but no
 * DataRelation links them, so detail rows can exist without a record and deleting a record leaves
 * its details. The private serialization constructor restores both tables through the base
 * DataSet.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Performance
{
	/// <summary>
	/// 具有DataSet的一些操作功能如保存和装载其自身到文件或者从文件中恢复等，适合单独存在的表结构，无FK联系
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class BonusAllotData:DataSet
	{
		#region 列名
		#region PER_BONUSALLOT_RECORD
		/// <summary>
		/// Each int flag (COMMITFLAG, AUDITINGFLAG, GATHERFLAG) is paired with a string person
		/// column and a DateTime time column.
		/// </summary>
		public const string PER_BONUSALLOT_RECORD_BONUSID = "BONUSID";
		public const string PER_BONUSALLOT_RECORD_BGMONTH= "BGMONTH";
		public const string PER_BONUSALLOT_RECORD_FORMSID = "FORMSID";
		public const string PER_BONUSALLOT_RECORD_DEPARTMENTID = "DEPARTMENTID";
		public const string PER_BONUSALLOT_RECORD_STARTTIME = "STARTTIME";
		public const string PER_BONUSALLOT_RECORD_ENDTIME = "ENDTIME";
		public const string PER_BONUSALLOT_RECORD_BONUSOBJECTCODE = "BONUSOBJECTCODE";
		public const string PER_BONUSALLOT_RECORD_BONUSOBJECTNAME = "BONUSOBJECTNAME";
		public const string PER_BONUSALLOT_RECORD_OPERATEDATE= "OPERATEDATE";
		public const string PER_BONUSALLOT_RECORD_OPERATORID="OPERATORID";
		public const string PER_BONUSALLOT_RECORD_COMMITFLAG="COMMITFLAG";
		public const string PER_BONUSALLOT_RECORD_COMMITPERSON="COMMITPERSON";
		public const string PER_BONUSALLOT_RECORD_COMMITTIME="COMMITTIME";
		public const string PER_BONUSALLOT_RECORD_AUDITINGFLAG="AUDITINGFLAG";
		public const string PER_BONUSALLOT_RECORD_AUDITINGPERSON="AUDITINGPERSON";
		public const string PER_BONUSALLOT_RECORD_AUDITINGTIME="AUDITINGTIME";
		public const string PER_BONUSALLOT_RECORD_GATHERFLAG="GATHERFLAG";
		public const string PER_BONUSALLOT_RECORD_GATHERPERSON="GATHERPERSON";
		public const string PER_BONUSALLOT_RECORD_GATHERTIME="GATHERTIME";
		public const string PER_BONUSALLOT_RECORD_COMMENTARY="COMMENTARY";
		#endregion

		#region PER_BONUSALLOT_DETAIL
		/// <summary>
		/// This has the same value as PER_BONUSALLOT_RECORD_BONUSID, so either constant finds
		/// BONUSID in either table.
		/// </summary>
		public const string PER_BONUSALLOT_DETAIL_BONUSID = "BONUSID";
		public const string PER_BONUSALLOT_DETAIL_HEADID = "HEADID";
		public const string PER_BONUSALLOT_DETAIL_HEADNAME="HEADNAME";
		public const string PER_BONUSALLOT_DETAIL_ACCOUNTTYPE="ACCOUNTTYPE";
		public const string PER_BONUSALLOT_DETAIL_HEADAMOUNT = "HEADAMOUNT";
		public const string PER_BONUSALLOT_DETAIL_HEADMONEY= "HEADMONEY";
		public const string PER_BONUSALLOT_DETAIL_NIGHTGRADEAMOUNT = "NIGHTGRADEAMOUNT";
		public const string PER_BONUSALLOT_DETAIL_DAYGRADEAMOUNT = "DAYGRADEAMOUNT";
		public const string PER_BONUSALLOT_DETAIL_MIDDLEGRADEAMOUNT = "MIDDLEGRADEAMOUNT";
		public const string PER_BONUSALLOT_DETAIL_TREATGRADEAMOUNT = "TREATGRADEAMOUNT";
		public const string PER_BONUSALLOT_DETAIL_ALLGRADEAMOUNT= "ALLGRADEAMOUNT";
		public const string PER_BONUSALLOT_DETAIL_HEADBONUS= "HEADBONUS";
		public const string PER_BONUSALLOT_DETAIL_HEADBONUSPOR="HEADBONUSPOR";
		public const string PER_BONUSALLOT_DETAIL_BONUSMONEY="BONUSMONEY";
		public const string PER_BONUSALLOT_DETAIL_BONUSGRADES="BONUSGRADES";
		/// <summary>
		/// The constant is named EXPID, but its value, and so the column name, is "EXPCODE";
		/// lookups by "EXPID" find nothing.
		/// </summary>
		public const string PER_BONUSALLOT_DETAIL_EXPID="EXPCODE";
		#endregion
		#endregion
		/// <summary>
		/// These are assigned only in BuildDataTables, so after deserialization they are null and
		/// the tables can be reached only through Tables.
		/// </summary>
		private DataTable tb_Record = null;
		private DataTable tb_Detail=null;
		DataColumn col = null;
		private ArrayList list = null;

		private BonusAllotData(SerializationInfo info,StreamingContext context):base(info,context)
		{
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public BonusAllotData()
		{
			BuildDataTables();
		}
		/// <summary>
		/// 构建强类型结构和相关内容
		/// </summary>
		private void BuildDataTables()
		{
			#region PER_BONUSALLOT_RECORD
			tb_Record = new DataTable("PER_BONUSALLOT_RECORD");
			tb_Record.Columns.Add("BONUSID",typeof(string));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_BGMONTH,typeof(string));
			// FORMSID is int, while DEPARTMENTID and OPERATORID are strings.
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_FORMSID,typeof(int));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_DEPARTMENTID,typeof(string));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_STARTTIME,typeof(DateTime));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_ENDTIME,typeof(DateTime));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_BONUSOBJECTCODE,typeof(string));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_BONUSOBJECTNAME,typeof(string));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_OPERATEDATE,typeof(DateTime));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_OPERATORID,typeof(string));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_COMMITFLAG,typeof(int));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_COMMITPERSON,typeof(string));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_COMMITTIME,typeof(DateTime));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_AUDITINGFLAG,typeof(int));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_AUDITINGPERSON,typeof(string));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_AUDITINGTIME,typeof(DateTime));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_GATHERFLAG,typeof(int));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_GATHERPERSON,typeof(string));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_GATHERTIME,typeof(DateTime));
			tb_Record.Columns.Add(PER_BONUSALLOT_RECORD_COMMENTARY,typeof(string));

			list=new ArrayList();  
			// The single key column makes BONUSID unique and non-null, so a second record with the
			// same BONUSID throws ConstraintException.
			col = tb_Record.Columns["BONUSID"];list.Add(col);
			tb_Record.PrimaryKey=(DataColumn[])(list.ToArray(typeof(DataColumn)));
			Tables.Add(tb_Record);
			#endregion

			#region PER_BONUSALLOT_DETAIL
			tb_Detail=new DataTable("PER_BONUSALLOT_DETAIL");
			tb_Detail.Columns.Add("BONUSID",typeof(string));
			// HEADID is int and, together with BONUSID, forms the detail key: BONUSID "B1" can
			// have HEADID 1 and 2, but a second ("B1", 1) row throws ConstraintException.
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_HEADID,typeof(int));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_HEADNAME,typeof(string));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_ACCOUNTTYPE,typeof(int));
			// The amounts are decimal and are added in the order NIGHT, MIDDLE, DAY, unlike the
			// constants, so positions follow these calls. No Expression is set, so ALLGRADEAMOUNT
			// is stored exactly as given and not computed.
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_NIGHTGRADEAMOUNT,typeof(decimal));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_MIDDLEGRADEAMOUNT,typeof(decimal));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_DAYGRADEAMOUNT,typeof(decimal));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_TREATGRADEAMOUNT,typeof(decimal));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_ALLGRADEAMOUNT,typeof(decimal));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_HEADAMOUNT,typeof(decimal));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_HEADMONEY,typeof(decimal));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_HEADBONUS,typeof(decimal));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_HEADBONUSPOR,typeof(decimal));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_BONUSMONEY,typeof(decimal));
			// BONUSGRADES and EXPCODE are int, unlike the decimal columns before them.
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_BONUSGRADES,typeof(int));
			tb_Detail.Columns.Add(PER_BONUSALLOT_DETAIL_EXPID,typeof(int));
			
			list=new ArrayList();  
			col = tb_Detail.Columns["BONUSID"];list.Add(col);
			col=tb_Detail.Columns[PER_BONUSALLOT_DETAIL_HEADID];list.Add(col);
			// Rows.Find on this table needs both values in key order, BONUSID first and then
			// HEADID.
			tb_Detail.PrimaryKey=(DataColumn[])(list.ToArray(typeof(DataColumn)));
			// The detail table is added second, and no relation is created, so the two tables stay
			// independent.
			Tables.Add(tb_Detail);
			#endregion
		}

	}
}
