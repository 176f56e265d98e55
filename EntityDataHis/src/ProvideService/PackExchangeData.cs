/*
 * Defines a DataSet with a single PRS_PACKEXCHANGE table that records exchanges between offices,
 * with their operators, audit details, state, date and time. The public constructor adds the
 * columns, keys them on EXCHANGENO and adds the table to Tables. The private serialization
 * constructor lets the DataSet base restore the schema and rows without building anything.
 */
namespace EntityData.His.ProvideService
{
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	

	///<summary>
	///PackExchangeData 表示PackExchangeData数据类
	///</summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class PackExchangeData : DataSet
	{
		// PRS_PACKEXCHANGE表
		public const string PRS_PACKEXCHANGE_AUDITINGOPERATORID = "AUDITINGOPERATORID";
		public const string PRS_PACKEXCHANGE_AUDITINGTIME = "AUDITINGTIME";
		public const string PRS_PACKEXCHANGE_BELONGOFFICEID = "BELONGOFFICEID";
		public const string PRS_PACKEXCHANGE_EXCHANGENO = "EXCHANGENO";
		public const string PRS_PACKEXCHANGE_OPERATORID = "OPERATORID";
		public const string PRS_PACKEXCHANGE_EXCHANGESTATE = "EXCHANGESTATE";
		public const string PRS_PACKEXCHANGE_EXCHANGEDATE = "EXCHANGEDATE";
		public const string PRS_PACKEXCHANGE_EXCHANGETIME = "EXCHANGETIME";
		public const string PRS_PACKEXCHANGE_EXISTINGOFFICEID = "EXISTINGOFFICEID";
		public const string PRS_PACKEXCHANGE_MARK = "MARK";
		public const string PRS_PACKEXCHANGE_ORIGINALOFFICEID = "ORIGINALOFFICEID";
		
		/// <summary>
		/// Scratch fields used only while the table and its key are built. Afterwards, table refers
		/// to the same object as Tables[0].
		/// </summary>
		private DataTable table = null;
		private DataColumn col = null;
		private System.Collections.ArrayList list;

		///<summary>
		///PackExchangeData用到的runtime相关方法
		///</summary>
		private PackExchangeData (SerializationInfo info, StreamingContext context) : 
			base(info,context)
		{
		}
		
		///<summary>
		///PackExchangeData构造函数
		///</summary>
		public PackExchangeData () 
		{
			BuildDataTables();
		}

		/// <summary>
		/// 初始化DataSet结构（根据PackExchangeData的字段生成DataTable）
		/// </summary>
		private void BuildDataTables () 
		{			
			// 
			// PRS_PACKEXCHANGE
			// 
			table = new DataTable("PRS_PACKEXCHANGE");
			table.Columns.Add(PRS_PACKEXCHANGE_AUDITINGOPERATORID, typeof(System.String));
			// AUDITINGTIME is a DateTime column, and a value that cannot convert to DateTime
			// throws when it is assigned.
			table.Columns.Add(PRS_PACKEXCHANGE_AUDITINGTIME, typeof(System.DateTime));
			table.Columns.Add(PRS_PACKEXCHANGE_BELONGOFFICEID, typeof(System.String));
			table.Columns.Add(PRS_PACKEXCHANGE_EXCHANGENO, typeof(System.String));
			table.Columns.Add(PRS_PACKEXCHANGE_OPERATORID, typeof(System.String));
			// EXCHANGESTATE stores its state as an Int32 code, not as text.
			table.Columns.Add(PRS_PACKEXCHANGE_EXCHANGESTATE, typeof(System.Int32));
			// The exchange date and the exchange time are separate DateTime columns, and neither
			// is derived from the other.
			table.Columns.Add(PRS_PACKEXCHANGE_EXCHANGEDATE, typeof(System.DateTime));
			table.Columns.Add(PRS_PACKEXCHANGE_EXCHANGETIME, typeof(System.DateTime));
			table.Columns.Add(PRS_PACKEXCHANGE_EXISTINGOFFICEID, typeof(System.String));
			table.Columns.Add(PRS_PACKEXCHANGE_MARK, typeof(System.String));
			table.Columns.Add(PRS_PACKEXCHANGE_ORIGINALOFFICEID, typeof(System.String));
			
			list = new System.Collections.ArrayList();
			col = table.Columns[PRS_PACKEXCHANGE_EXCHANGENO];
			list.Add(col);
			// EXCHANGENO is the unique, non-null key. A repeated exchange number throws
			// ConstraintException, and Rows.Find(exchangeNo) looks up one exchange.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)); 

			// Until this line the table exists apart from the DataSet, and Tables is empty.
			Tables.Add(table);
		}
	}
}
