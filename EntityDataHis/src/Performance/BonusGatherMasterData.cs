/*
 * Builds a DataSet with two tables for bonus gathering: PER_BONUSGATHER_RECORD, one row per
 * gathering keyed by BONUSGATHERID, and PER_BONUSGATHER_DETAIL, with rows keyed by BONUSGATHERID,
 * BONUSOBJECTCODE and HEADID. Both tables share the column names BONUSGATHERID, BONUSSUMMONEY and
 * BONUSALLOTMONEY. No DataRelation or foreign-key constraint joins the two tables, so a detail row
 * whose BONUSGATHERID has no matching record is accepted. The deserialization constructor restores
 * the tables through the DataSet base without rebuilding them.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.Performance
{
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[DesignerCategory("Code")]
	public class BonusGatherMasterData : System.Data.DataSet
	{
		#region 表BonusGatherRecord列名声明
			/// <summary>
			/// The record table's BONUSGATHERID constant has the same value as the detail table's.
			/// Either constant therefore names the id column in both tables.
			/// </summary>
			public const string PER_BONUSGATHER_RCORD_BONUSGATHERID = "BONUSGATHERID";
			public const string PER_BONUSGATHER_RCORD_FORMSID = "FORMSID";
			public const string PER_BONUSGATHER_RCORD_BGMONTH = "BGMONTH";
			public const string PER_BONUSGATHER_RCORD_STARTTIME = "STARTTIME";
			public const string PER_BONUSGATHER_RCORD_ENDTIME = "ENDTIME";
			/// <summary>
			/// BONUSSUMMONEY and BONUSALLOTMONEY are defined for both tables with identical values.
			/// A record row and its detail rows can carry totals under the same column names.
			/// </summary>
			public const string PER_BONUSGATHER_RCORD_BONUSSUMMONEY = "BONUSSUMMONEY";
			public const string PER_BONUSGATHER_RCORD_BONUSALLOTMONEY = "BONUSALLOTMONEY";
			public const string PER_BONUSGATHER_RCORD_OPERATOR = "OPERATOR";
			public const string PER_BONUSGATHER_RCORD_OPERATEDATE = "OPERATEDATE";
			public const string PER_BONUSGATHER_RCORD_AUDITINGFLAG = "AUDITINGFLAG";
			public const string PER_BONUSGATHER_RCORD_AUDITINGPERSON = "AUDITINGPERSON";
			public const string PER_BONUSGATHER_RCORD_AUDITINGTIME = "AUDITINGTIME";
			public const string PER_BONUSGATHER_RCORD_COMMENTARY = "COMMENTARY";
		#endregion

		#region 表BonusGatherDetail列名声明
			public const string PER_BONUSGATHER_DETAIL_BONUSGATHERID = "BONUSGATHERID";
			public const string PER_BONUSGATHER_DETAIL_BONUSOBJECTCODE = "BONUSOBJECTCODE";
			public const string PER_BONUSGATHER_DETAIL_BONUSOBJECTNAME = "BONUSOBJECTNAME";
			public const string PER_BONUSGATHER_DETAIL_HEADID = "HEADID";
			public const string PER_BONUSGATHER_DETAIL_HEADNAME = "HEADNAME";
			public const string PER_BONUSGATHER_DETAIL_ITEMBONUS = "ITEMBONUS";
			public const string PER_BONUSGATHER_DETAIL_ITEMSUMAMOUNT = "ITEMSUMAMOUNT";
			/// <summary>
			/// ITEMBONUSPOR is stored as decimal, like the other item money and amount columns.
			/// </summary>
			public const string PER_BONUSGATHER_DETAIL_ITEMBONUSPOR = "ITEMBONUSPOR";
			public const string PER_BONUSGATHER_DETAIL_ITEMSUMMONEY = "ITEMSUMMONEY";
			public const string PER_BONUSGATHER_DETAIL_BONUSSUMMONEY = "BONUSSUMMONEY";
			public const string PER_BONUSGATHER_DETAIL_BONUSALLOTMONEY = "BONUSALLOTMONEY";
		#endregion

		#region 表BONUSGATHER_RECORD结构定义
		/// <summary>
		/// These fields are set by BuildDataTables. col_Record and arrList_Record hold nothing
		/// useful once the key has been assigned.
		/// </summary>
		private DataTable tb_Record;
        private DataColumn col_Record;
        private ArrayList arrList_Record;
		#endregion

		#region 表BONUSGATHER_DETAIL结构定义
		/// <summary>
		/// The detail fields are built the same way, and arrList_Detail collects three key columns
		/// in place of one.
		/// </summary>
		private DataTable tb_Detail;
		private DataColumn col_Detail;
		private ArrayList arrList_Detail;
		#endregion


    	#region BonusGatherMasterData 初始化函数
		/// <summary>
		/// For deserialization
		/// </summary>
		private BonusGatherMasterData(SerializationInfo info, StreamingContext context):base(info,context)
		{}

		/// <summary>
		/// Running BuildDataTables here gives every new instance both tables, already keyed, before
		/// any rows are added.
		/// </summary>
		public BonusGatherMasterData()
		{
			BuildDataTables();
		}
		#endregion

		#region 初始化构建数据表结构
		/// <summary>
		/// 初始化构建数据表结构
		/// </summary>
		private void BuildDataTables()
		{
			//BonusGatherRecord表
			this.tb_Record = new DataTable("PER_BONUSGATHER_RECORD");
			this.tb_Record.Columns.Add("BONUSGATHERID", typeof(string));
			// FORMSID is an int column, while BGMONTH on the next line is a string and not a
			// DateTime. Month values are stored as text.
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_FORMSID, typeof(int));
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_BGMONTH, typeof(string));
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_STARTTIME, typeof(System.DateTime));
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_ENDTIME, typeof(System.DateTime));
			// These two literals also match their constants. A change of name must be made here,
			// in the constants, and in the detail table together.
			this.tb_Record.Columns.Add("BONUSSUMMONEY", typeof(decimal));
			this.tb_Record.Columns.Add("BONUSALLOTMONEY", typeof(decimal));
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_OPERATOR, typeof(string));
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_OPERATEDATE, typeof(DateTime));
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_AUDITINGFLAG, typeof(int));
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_AUDITINGPERSON, typeof(string));
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_AUDITINGTIME, typeof(DateTime));
			this.tb_Record.Columns.Add(PER_BONUSGATHER_RCORD_COMMENTARY, typeof(string));

			//设置主键
			this.arrList_Record = new ArrayList();
			this.col_Record = this.tb_Record.Columns["BONUSGATHERID"];
			this.arrList_Record.Add(col_Record);
			// BONUSGATHERID becomes the only key column of the record table. A second record with
			// the same id, or with a null id, throws when added.
			this.tb_Record.PrimaryKey = (DataColumn[])arrList_Record.ToArray(typeof(DataColumn));
			
			this.Tables.Add(this.tb_Record);


			//BONUSGATHER_DETAIL表
			this.tb_Detail = new DataTable("PER_BONUSGATHER_DETAIL");
			// The detail table repeats the record table's id column name. Rows of the two tables
			// can be matched by value, but nothing enforces the match.
			this.tb_Detail.Columns.Add("BONUSGATHERID", typeof(string));
			this.tb_Detail.Columns.Add(PER_BONUSGATHER_DETAIL_BONUSOBJECTCODE, typeof(string));
			this.tb_Detail.Columns.Add(PER_BONUSGATHER_DETAIL_BONUSOBJECTNAME, typeof(string));
			// HEADID is an int and forms the third part of the detail key, so values passed to
			// Rows.Find for that position must be ints.
			this.tb_Detail.Columns.Add(PER_BONUSGATHER_DETAIL_HEADID, typeof(int));
			this.tb_Detail.Columns.Add(PER_BONUSGATHER_DETAIL_HEADNAME, typeof(string));
			this.tb_Detail.Columns.Add(PER_BONUSGATHER_DETAIL_ITEMBONUS, typeof(decimal));
			this.tb_Detail.Columns.Add(PER_BONUSGATHER_DETAIL_ITEMSUMAMOUNT, typeof(decimal));
			this.tb_Detail.Columns.Add(PER_BONUSGATHER_DETAIL_ITEMBONUSPOR, typeof(decimal));
			this.tb_Detail.Columns.Add(PER_BONUSGATHER_DETAIL_ITEMSUMMONEY, typeof(decimal));
			this.tb_Detail.Columns.Add("BONUSSUMMONEY", typeof(decimal));
			this.tb_Detail.Columns.Add("BONUSALLOTMONEY", typeof(decimal));
			
			//设置主键
			this.arrList_Detail = new ArrayList();
			this.col_Detail = this.tb_Detail.Columns["BONUSGATHERID"];
			this.arrList_Detail.Add(col_Detail);
			this.col_Detail = this.tb_Detail.Columns[PER_BONUSGATHER_DETAIL_BONUSOBJECTCODE];
			this.arrList_Detail.Add(col_Detail);
			this.col_Detail = this.tb_Detail.Columns[PER_BONUSGATHER_DETAIL_HEADID];
			this.arrList_Detail.Add(col_Detail);
			// The composite key lets one gathering hold many details. Rows ("B1","D01",1) and
			// ("B1","D01",2) can coexist, but a second ("B1","D01",1) throws. Rows.Find takes new
			// object[] { id, code, headId } in exactly this column order.
			this.tb_Detail.PrimaryKey = (DataColumn[])arrList_Detail.ToArray(typeof(DataColumn));
			
			// The record table is added before the detail table, so Tables[0] is the record table
			// and Tables[1] is the detail table.
			this.Tables.Add(this.tb_Detail);
		}
		#endregion
	
	}
}
