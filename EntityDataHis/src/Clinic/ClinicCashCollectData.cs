/*
 * Builds an in-memory DataSet holding one table, D_CLINICCASHCOLLECT, with fifteen typed columns
 * keyed on COLLECTNO. The public constructor creates the schema through BuildDataTables, while the
 * deserialization constructor leaves the tables to the base DataSet. The D_CLINICCASHCOLLECT_
 * constants hold bare column names, so callers index rows with them, e.g.
 * row[ClinicCashCollectData.D_CLINICCASHCOLLECT_BALANCE].
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Clinic
{		
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class ClinicCashCollectData:DataSet
	{

		#region 构造函数
	
		public ClinicCashCollectData() : base() 
		{
			BuildDataTables();
		} 
		/// <summary>
		/// Does not call BuildDataTables; a deserialized instance has only the tables the base
		/// constructor restores, and the table, col and list fields stay null.
		/// </summary>
		private ClinicCashCollectData(SerializationInfo info, StreamingContext context) : base(info, context) 
		{ 
		} 

		#endregion		
		
		#region 定义 DataTable 常量
		public const string D_CLINICCASHCOLLECT_ADDUPBALANCE = "ADDUPBALANCE";
		public const string D_CLINICCASHCOLLECT_ADVANCE = "ADVANCE";
		public const string D_CLINICCASHCOLLECT_BALANCE = "BALANCE";
		public const string D_CLINICCASHCOLLECT_COLLECTNO = "COLLECTNO";
		public const string D_CLINICCASHCOLLECT_HANDINMONEY = "HANDINMONEY";
		public const string D_CLINICCASHCOLLECT_INCOMECASH = "INCOMECASH";
		public const string D_CLINICCASHCOLLECT_INCOMECHECK = "INCOMECHECK";
		public const string D_CLINICCASHCOLLECT_INCOMEPOS = "INCOMEPOS";
		public const string D_CLINICCASHCOLLECT_INCOMETOTAL = "INCOMETOTAL";
		public const string D_CLINICCASHCOLLECT_OPERATETIME = "OPERATETIME";
		public const string D_CLINICCASHCOLLECT_OPERATORID = "OPERATORID";
		public const string D_CLINICCASHCOLLECT_TURNINMONEY = "TURNINMONEY";
		public const string D_CLINICCASHCOLLECT_OPERATORNAME = "OPERATORNAME";
		public const string D_CLINICCASHCOLLECT_STARTTIME = "STARTTIME";
		public const string D_CLINICCASHCOLLECT_ENDTIME = "ENDTIME";
		#endregion
		
		#region 定义 DataTable 变量
		/// <summary>
		/// Scratch fields written only by BuildDataTables; after construction, table still refers
		/// to the single table in Tables.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region 创建表结构
		// 创建表结构		
		private void BuildDataTables()			
		{
		             	
			table = new DataTable("D_CLINICCASHCOLLECT");
            
			//创建表结构并设置主键
			table.Columns.Add(D_CLINICCASHCOLLECT_ADDUPBALANCE, typeof(Decimal));
			// Nine columns are Decimal, three are String (COLLECTNO, OPERATORID, OPERATORNAME) and
			// three are DateTime. No Expression is set, so INCOMETOTAL is stored as given rather
			// than computed from the income columns.
			table.Columns.Add(D_CLINICCASHCOLLECT_ADVANCE, typeof(Decimal));
			table.Columns.Add(D_CLINICCASHCOLLECT_BALANCE, typeof(Decimal));
			table.Columns.Add(D_CLINICCASHCOLLECT_COLLECTNO, typeof(String));
			table.Columns.Add(D_CLINICCASHCOLLECT_HANDINMONEY, typeof(Decimal));
			table.Columns.Add(D_CLINICCASHCOLLECT_INCOMECASH, typeof(Decimal));
			table.Columns.Add(D_CLINICCASHCOLLECT_INCOMECHECK, typeof(Decimal));
			table.Columns.Add(D_CLINICCASHCOLLECT_INCOMEPOS, typeof(Decimal));
			table.Columns.Add(D_CLINICCASHCOLLECT_INCOMETOTAL, typeof(Decimal));
			table.Columns.Add(D_CLINICCASHCOLLECT_OPERATETIME, typeof(DateTime));
			table.Columns.Add(D_CLINICCASHCOLLECT_OPERATORID, typeof(String));
			table.Columns.Add(D_CLINICCASHCOLLECT_TURNINMONEY, typeof(Decimal));
			table.Columns.Add(D_CLINICCASHCOLLECT_OPERATORNAME, typeof(String));
			table.Columns.Add(D_CLINICCASHCOLLECT_STARTTIME, typeof(DateTime));
			table.Columns.Add(D_CLINICCASHCOLLECT_ENDTIME, typeof(DateTime));
            
			list = new ArrayList();
			// The key column is looked up only after every column has been added; looking it up by
			// name any earlier would return null.
			col=table.Columns[D_CLINICCASHCOLLECT_COLLECTNO];
			list.Add(col);            
			// Setting PrimaryKey makes COLLECTNO unique and non-null, so adding a second row with
			// COLLECTNO "A" throws ConstraintException. The result of ToArray(typeof(DataColumn))
			// is cast because it returns an untyped Array.
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            
            
			// Add DateTables to DataSet
			Tables.Add(table);
            
		}		
		#endregion
	}
}
